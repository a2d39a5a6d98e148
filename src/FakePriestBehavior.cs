/*
 * Faces left or right at random, waits one second, then moves toward end at 30 units per second.
 * One second later it spawns the enemy prefab at end with the same facing, deactivates self and
 * calls HeroVariables.zombieRise.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class FakePriestBehavior : MonoBehaviour {
	public GameObject self;
	public GameObject enemy;
	public bool deploy;
	public Transform start;
	public Transform end;
	void Start () { 
		StartCoroutine(ReleasePriest());
	}

	IEnumerator ReleasePriest(){
		// The integer range gives 0 or 1. A value of 1 flips the object with a negative x scale
		// and is passed on, so the spawned enemy faces the same way.
		int rand = Random.Range (0, 2);
		if (rand == 1) {
			gameObject.transform.localScale = new Vector3(-1,1,1);
		}
		yield return new WaitForSeconds (1);
		deploy = true;
		StartCoroutine(SwapWithEnemy(rand));
	}

	IEnumerator SwapWithEnemy(int rand){
		yield return new WaitForSeconds (1);
		GameObject priest = Instantiate(enemy);
		priest.transform.position = this.end.position;
		if (rand == 1) {
			priest.transform.localScale = new Vector3(-1,1,1);
		}else{
			priest.transform.localScale = new Vector3(1,1,1);
		}

		self.active = false;
		GameObject.Find ("HeroVariables").GetComponent<HeroVariables>().zombieRise();
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position != end.position && deploy) {
			transform.position = Vector3.MoveTowards (transform.position, end.position, 30f * Time.deltaTime);
		}
	}
}
