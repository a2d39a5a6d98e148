using UnityEngine;

/// <summary>
/// Retries finding FadeCanvas each frame, then calls FadeOut exactly once.
/// </summary>
public class FadeOut : MonoBehaviour {

	public GameObject fadeCanvas;

	bool call;

	// Use this for initialization
	void Start () {

		fadeCanvas = GameObject.Find ("FadeCanvas");

	}

	// Update is called once per frame
	void Update () {

		if (fadeCanvas) {
			if (!call) {
				call = true;
				fadeCanvas.GetComponent<Fading>().FadeOut();		
			}
		} else {
			fadeCanvas = GameObject.Find ("FadeCanvas");
		}
	}

}
