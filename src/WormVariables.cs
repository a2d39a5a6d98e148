/*
 * Tracks a worm's lives. A Weapon trigger sets AnimState to 1 or 2 based on currentFrame from
 * animFrame, and exitTint removes a life and resets AnimState after 0.1 s. At zero lives, Update
 * destroys the worm, spawns explosion and calls HeroVariables.soundDeath, and it records no kill
 * count.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class WormVariables : MonoBehaviour {
	public int lives = 3;
	private Animator animator;
	private bool dead = false;
	public GameObject variables;
	public GameObject explosion;
	private int currentFrame = 1;

	void OnTriggerEnter2D (Collider2D target){
		if (target.gameObject.tag == "Weapon" && lives > 0) {
			if(currentFrame == 1){
				animator.SetInteger("AnimState", 1);
			}
			else if(currentFrame == 2){
				animator.SetInteger("AnimState", 2);
			}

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

	public void animFrame (int frame){
		currentFrame = frame;
	}

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		variables = GameObject.Find ("HeroVariables");
	}

	// Update is called once per frame
	void Update () {
		if (!variables) {
			variables = GameObject.Find ("HeroVariables");
		}
		// exitTint never takes lives below 0, so with the default of 3, the third hit brings lives
		// to exactly 0 and this test passes.
		if (lives == 0) {
			Vector3 newPosition = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
			Destroy(this.gameObject);
			GameObject boom = Instantiate(explosion, newPosition, Quaternion.identity);
			if(variables){
				variables.GetComponent<HeroVariables>().soundDeath();
			}
		}
	}
}
