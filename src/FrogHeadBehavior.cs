using UnityEngine;
using System.Collections;

public class FrogHeadBehavior : MonoBehaviour {
	
	public GameObject boss;
	
	private Animator animator;
	
	// Use this for initialization
	void Start () {
		 animator = GetComponent<Animator>();
	}
	
	/// <summary>
	/// A "Weapon" hit sets AnimState 1, informs the boss, and returns AnimState to 0 after 0.1 s.
	/// </summary>
	void OnTriggerEnter2D (Collider2D target) {
		if(target.gameObject.tag == "Weapon"){
			animator.SetInteger("AnimState", 1);
			StartCoroutine(exitTint());
		}
	}
	
	 IEnumerator exitTint() {
		//DIM - ANIM IS PLAYED IN THE BOSS SCRIPT
		boss.GetComponent<BossFrogBehavior>().hit();

        yield return new WaitForSeconds(.1f);
        //WAIT A LITTLE TO SWITCH
       animator.SetInteger("AnimState", 0);
     }
     
     /// <summary>
     /// Lets the boss reset AnimState to 0 directly.
     /// </summary>
     public void restoreAnimation(){
     //DIM - RESTORES ANIMATION FROM BOSS
	     animator.SetInteger("AnimState", 0);
     }
}
