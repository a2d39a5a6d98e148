/*
 * Sets AnimState to 1 after a random first delay and then every five seconds, and resetAnimation
 * puts it back to 0.
 */
using UnityEngine;
using System.Collections;

public class EyeWinkBehavior : MonoBehaviour {

	private Animator animator;
	private int winkTime;
	
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		// Integer Random.Range excludes 5, so the first wait is 2, 3 or 4 seconds.
		winkTime = Random.Range(2, 5);
		StartCoroutine(Wink ());
	}

	IEnumerator Wink () {
		yield return new WaitForSeconds(winkTime);
		animator.SetInteger("AnimState", 1);
		StartCoroutine(ContinueWink());
	}

	IEnumerator ContinueWink(){
		yield return new WaitForSeconds(5);
		animator.SetInteger("AnimState", 1);
		StartCoroutine(ContinueWink());
	}

	public void resetAnimation(){
		animator.SetInteger ("AnimState", 0);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
