/*
 * Start shows panel and lowers its CanvasGroup alpha by Time.deltaTime each frame until it reaches
 * 0, then hides it. SimpleFadeIn raises alpha to 1 the same way and leaves the panel's active
 * state unchanged.
 */
using UnityEngine;
using System.Collections;

public class LocalFadeEffect : MonoBehaviour {

	public GameObject panel;

	public void SimpleFadeIn () {
		StartCoroutine (JustFadeIn ());
	}
	
	IEnumerator JustFadeIn(){
		CanvasGroup canvasGroup = panel.GetComponent<CanvasGroup>();
		while (canvasGroup.alpha < 1) {
			canvasGroup.alpha += Time.deltaTime;
			yield return null;
		}
	}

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
	

	void Start () {
		panel.active = true;
		FadeOut ();
	}
}
