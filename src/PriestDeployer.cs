/*
 * Every 2 to 5 seconds, activates one randomly chosen priest from priestArray and removes it from
 * the list. Once the list is empty, the coroutine keeps rescheduling but activates nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.SceneManagement;

public class PriestDeployer : MonoBehaviour {
	public List<GameObject> priestArray;
	// Use this for initialization
	void Start () {
		StartCoroutine (Deploy ());
	}

	IEnumerator Deploy () {
		int sec = Random.Range (2, 6);
		yield return new WaitForSeconds (sec);
		if (priestArray.Count > 0) {
			int index = 0;
			if (priestArray.Count > 0) {
				index = Random.Range (0, priestArray.Count);
				priestArray[index].active = true;
				priestArray.Remove(priestArray[index]);
			}	
		}
		StartCoroutine (Deploy ());
	}

	// Update is called once per frame
	void Update () {
	
	}
}
