/*
 * Five seconds after Start, calls FadeIn on the Fading component of FadeCanvas.
 */
using UnityEngine;

public class Invoke : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("SwitchScene", 5);
	}

	void SwitchScene () 
	{
		Fading f = GameObject.Find ("FadeCanvas").GetComponent<Fading> ();
		f.FadeIn ();
	}

}
