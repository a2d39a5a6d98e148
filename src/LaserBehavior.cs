/*
 * Switches beam on for three seconds at a time. FixedUpdate counts time, and once the count passes
 * startTime it starts Activate. Activate waits startTime again before turning the beam on, and
 * Deactivate later turns it off and resets the timer.
 */
using UnityEngine;
using System.Collections;

public class LaserBehavior : MonoBehaviour {
	private float startTime;
	private float timer;
	private bool activated = false;
	public GameObject beam;
	// Use this for initialization
	void Start () {
		// Flooring a float between 1 and 4 gives a whole number of seconds.
		startTime = Mathf.Floor(Random.Range(1.0f, 4.0f));
	}
	
	IEnumerator Activate () {
		yield return new WaitForSeconds (startTime);
		beam.active = true;
		activated = true;
		StartCoroutine (Deactivate ());
	}
	IEnumerator Deactivate() {
		yield return new WaitForSeconds(3.0f);
		timer = 0.0f;
		beam.active = false;
		activated = false;
	}
	void FixedUpdate () {
		timer += Time.deltaTime;
		if (timer > startTime && activated == false) {
			activated = true;
			StartCoroutine(Activate());
		}


	}
}
