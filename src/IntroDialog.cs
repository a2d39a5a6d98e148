/*
 * Same typewriter dialog as in the cutscenes, using Space, Z or a screen touch. Finishing the last
 * string starts a scene transition: it gets the Fading component on FadeCanvas, sets its
 * nextLevelName from the NextScene object's next_scene, activates its panel and calls FadeIn.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class IntroDialog : MonoBehaviour {
	public Text textarea;
	public string[] strings;
	public int stringIndex;
	public int charIndex;
	public AudioSource audio;
	public AudioClip click;
	public GameObject arrow;
	public bool toched;
	float speed = .04f;
	
	void Start () {
		arrow.active = false;
		audio = GetComponent<AudioSource> ();
		StartCoroutine(displayTimer());
	}
	
	IEnumerator displayTimer(){
		yield return new WaitForSeconds (1f);
		while (true) {
			yield return new WaitForSeconds (speed);
			strings [stringIndex] = strings [stringIndex].Replace ("NEWLINE", "\n");
			if (charIndex <= strings [stringIndex].Length) {
				textarea.text = strings[stringIndex].Substring(0, charIndex);
				audio.clip = click;
				charIndex ++;
			}
		}
	}

	void Update () {
		// stringIndex only advances while a later string exists, so this check holds unless
		// strings is empty.
		if (stringIndex < strings.Length) {
			if (charIndex < strings [stringIndex].Length) {
				arrow.active = false;
			} else {
				arrow.active = true;
			}
		}
		if(Input.GetKeyDown (KeyCode.Space) || Input.GetKeyDown(KeyCode.Z)){
			if(stringIndex < strings.Length){
				if(charIndex < strings[stringIndex].Length){
					charIndex = strings[stringIndex].Length;
				} else if (stringIndex + 1 < strings.Length){
					stringIndex ++;
					charIndex = 0;
				}else{
					// Each press after the last line repeats these steps, because stringIndex
					// stays on the final string.
					Fading fader = GameObject.Find("FadeCanvas").GetComponent<Fading>(); 
					fader.nextLevelName= GameObject.Find("NextScene").GetComponent<NextSceneBehavior>().next_scene;
					fader.panel.active = true;
					fader.FadeIn();
				}
			}
		}
		// toched is set by TouchedScreen and cleared at once, so each touch counts only once.
		if(toched){
			toched = false;
			if(stringIndex < strings.Length){
				if(charIndex < strings[stringIndex].Length){
					charIndex = strings[stringIndex].Length;
				} else if (stringIndex + 1 < strings.Length){
					stringIndex ++;
					charIndex = 0;
				}else{
					Fading fader = GameObject.Find("FadeCanvas").GetComponent<Fading>(); 
					fader.nextLevelName= GameObject.Find("NextScene").GetComponent<NextSceneBehavior>().next_scene;
					fader.panel.active = true;
					fader.FadeIn();
				}
			}
		}
	}

	public void TouchedScreen(){
		toched = true;
	}
}
