/*
 * Activates every object in doorArray when DoorReveal is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DoorClose : MonoBehaviour {
	public GameObject[] doorArray;
	
	public void DoorReveal () {
		for (int i = 0; i < doorArray.Length; i++) {
			doorArray[i].active = true;
		}
	}
}
