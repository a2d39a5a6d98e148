/*
 * A spore takes two Weapon hits. Each hit sets AnimState to 1, and exitTint removes a life and
 * resets AnimState 0.1 s later. Once lives fall below 1, Update records a kill in PlayerPrefs,
 * destroys the spore, spawns explosion where it stood and calls HeroVariables.soundDeath when that
 * object is found.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SporeBehavior : MonoBehaviour {
	public int lives = 2;
	private Animator animator;
	public bool dead = false;
	public GameObject variables;
	public GameObject explosion;

	void OnTriggerEnter2D (Collider2D target){
		if (target.gameObject.tag == "Weapon" && lives > 0) {
			animator.SetInteger("AnimState", 1);
			StartCoroutine(exitTint());
		}
	}
	IEnumerator exitTint(){
		
		yield return new WaitForSeconds(.1f);
		
		if (lives > 0) {
			lives--;
		}
		animator.SetInteger("AnimState", 0);
	}

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		if (!variables) {
			variables = GameObject.Find ("HeroVariables");
		}

	}
	
	// Update is called once per frame
	void Update () {
		if (!variables) {
			variables = GameObject.Find ("HeroVariables");
		}
		if (lives < 1) {
			int killCount = PlayerPrefs.GetInt("killCount");
			killCount++;
			PlayerPrefs.SetInt("killCount", killCount);
			Vector3 newPosition = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
			// Destroy takes effect at the end of the frame, so Update does not run again for this
			// object and the kill is counted once.
			Destroy(this.gameObject);
			GameObject boom = Instantiate(explosion, newPosition, Quaternion.identity);
			if(variables){
				variables.GetComponent<HeroVariables>().soundDeath();
			}
		}
	}
}
