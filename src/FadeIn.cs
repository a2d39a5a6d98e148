using UnityEngine;

/// <summary>
/// Calls Fading.FadeOut once at scene start, if a FadeCanvas is present.
/// </summary>
public class FadeIn : MonoBehaviour {

	public GameObject fadeCanvas;

	// Use this for initialization
	void Start () {
	
		fadeCanvas = GameObject.Find ("FadeCanvas");
		 
		if (fadeCanvas) {
			fadeCanvas.GetComponent<Fading>().FadeOut();		
		}
	}

	// Update is called once per frame
	void Update () {

	}
}
