using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoTransition : MonoBehaviour {
    Animator animator;

    // Use this for initialization
    void Start () {
        animator = GetComponent<Animator>();
        // The first switch to state 1 comes after 2 seconds, then every 10; backToIdle sets it
        // back to 0.
        InvokeRepeating("changeAnimationState", 2.0f, 10.0f);
    }
	
	// Update is called once per frame
	void Update () {

	}

    void changeAnimationState(){
        animator.SetInteger("animState", 1);
    }

    public void backToIdle(){
        animator.SetInteger("animState", 0);
    }
}
