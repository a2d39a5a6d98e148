/*
 * Tracks a priest's lives. A Weapon trigger sets AnimState to 1 or 2 based on currentFrame, which
 * is set through animFrame. exitTint removes a life and resets AnimState 0.1 s later. Below one
 * life, Update records a kill and replaces the priest with explosion.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class PriestVariables : MonoBehaviour {
	public int lives = 4;
	private Animator animator;
	private bool dead = false;
	public GameObject variables;
	public GameObject explosion;
	private int currentFrame = 1;
	
	void OnTriggerEnter2D (Collider2D target){
		// Lives are reduced only after the 0.1 s delay, so two hits inside that window can both
		// pass this check, and the check in exitTint keeps lives from going below 0.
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
		// killCount is stored in PlayerPrefs, so the total persists across scenes.
		if (lives < 1) {
			int killCount = PlayerPrefs.GetInt("killCount");
			killCount++;
			PlayerPrefs.SetInt("killCount", killCount);
			Vector3 newPosition = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
			Destroy(this.gameObject);
			GameObject boom = Instantiate(explosion, newPosition, Quaternion.identity);
			if(variables){
				variables.GetComponent<HeroVariables>().soundDeath();
			}
		}
	}
}
