/*
 * Fades a CanvasGroup panel. Start shows the panel, lowers its alpha by Time.deltaTime each frame
 * until it reaches 0, then hides it. FadeIn shows the panel and raises its alpha, and loads
 * nextLevelName when alpha reaches exactly 1.
 */
using UnityEngine;
using System.Collections;

public class Fading : MonoBehaviour {

	public string nextLevelName;
	public GameObject panel;

	public void FadeOut () {
		StartCoroutine (DoFadeOut ());
	}
	
	IEnumerator DoFadeOut(){
		CanvasGroup canvasGroup = panel.GetComponent<CanvasGroup>();
		while (canvasGroup.alpha > 0) {
			canvasGroup.alpha -= Time.deltaTime;
			yield return null;
		}
		panel.active = false;
	}

	public void FadeIn () {
		panel.active = true;
		StartCoroutine (DoFadeIn ());
	}

	IEnumerator DoFadeIn(){
		CanvasGroup canvasGroup = panel.GetComponent<CanvasGroup>();
		while (canvasGroup.alpha < 1) {
			canvasGroup.alpha += Time.deltaTime;
			if(canvasGroup.alpha == 1){
				Debug.Log(nextLevelName);
				Application.LoadLevel(nextLevelName);
			}
			yield return null;
		}
	}

	void Start () {
		panel.active = true;
		FadeOut ();
	}
}
