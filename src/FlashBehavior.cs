/*
 * Loops a double flash on flashed by chaining coroutines. After 2.5 s it is on for 0.3 s, off for
 * 0.5 s, then on for 0.1 s. It then stays off for 3 s before flashCoroutine adds its 2.5 s, so
 * later gaps between flashes are 5.5 s.
 */
using UnityEngine;
using System.Collections;

public class FlashBehavior : MonoBehaviour {
	public GameObject flashed;

	// Use this for initialization
	void Start () {
		StartCoroutine (flashCoroutine ());
	}
	
	IEnumerator flashCoroutine () {
		yield return new WaitForSeconds(2.5f);
		flashed.active = true;
		StartCoroutine (unflashCoroutine ());
	}

	IEnumerator unflashCoroutine () {
		yield return new WaitForSeconds(.3f);
		flashed.active = false;
		StartCoroutine (flashAgainCoroutine ());
	}

	IEnumerator flashAgainCoroutine () {
		yield return new WaitForSeconds(.5f);
		flashed.active = true;
		StartCoroutine (unflashAgainCoroutine ());
	}

	IEnumerator unflashAgainCoroutine () {
		yield return new WaitForSeconds(.1f);
		flashed.active = false;
		StartCoroutine (longWaitCoroutine ());
	}

	IEnumerator longWaitCoroutine () {
		yield return new WaitForSeconds(3f);
		StartCoroutine (flashCoroutine ());
	}	


	// Update is called once per frame
	void Update () {
	
	}
}
