/*
 * Types out a dialog character by character and advances it on input. displayTimer waits one
 * second, then reveals strings[stringIndex] one character every 0.04 seconds. Update shows arrow
 * once the line is complete. On Space, Z or a touch it completes the line, moves to the next one,
 * or after the last line calls CutsceneManager.hideCutscene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CutsceneBehavior : MonoBehaviour {

	public Text textarea;
	public string[] strings;
	public int stringIndex;
	public int charIndex;
	public AudioSource audio;
	public AudioClip click;
	private float speed = 0.04f;
	public GameObject arrow;
	public bool toched;
	public GameObject cutsceneManager;

	// Use this for initialization
	void Start () {
		arrow.active = false;
		audio = GetComponent<AudioSource>();
		StartCoroutine (displayTimer());
		GameObject player = GameObject.Find("Player");
		if (player) {
			player.GetComponent<PlayerSounds>().soundMessage();		
		}
	}
	
	IEnumerator displayTimer(){
		yield return new WaitForSeconds (1.0f);

		while (true) {
			// Rewrites NEWLINE markers as line breaks in the stored string before it is cut.
			strings[stringIndex] = strings[stringIndex].Replace("NEWLINE", "\n");
			yield return new WaitForSeconds (speed);
			// For a two-letter line, charIndex 0, 1 and 2 show nothing, one letter, then both; at
			// 3 the loop only waits and the full line stays shown.
			if (charIndex > strings[stringIndex].Length){
				continue;
			}
			textarea.text = strings[stringIndex].Substring(0, charIndex);
			audio.clip = click;
			charIndex++;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		string name = Application.loadedLevelName;
		
		if (stringIndex < strings.Length) {
			
			if (charIndex < strings[stringIndex].Length) {
				arrow.active = false;
			} else {
				arrow.active = true;					
			}
		}
		
		if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Z)) {
			if (stringIndex < strings.Length) {
				
				if (charIndex < strings[stringIndex].Length){
					// Jumping to Length makes the next tick print the whole line.
					charIndex = strings[stringIndex].Length;
				} else if (stringIndex + 1 < strings.Length){
					stringIndex++;
					charIndex = 0;
				} else {
					if (name == "scene_42"){
						Debug.Log("accept");
						cutsceneManager.GetComponent<CutsceneManager>().hideCutscene();
					} else {					
						cutsceneManager.GetComponent<CutsceneManager>().hideCutscene();
					}
				}
			}
		}
		
		if (toched) {
			toched = false;
			if (stringIndex < strings.Length) {
				if (charIndex < strings[stringIndex].Length){
					charIndex = strings[stringIndex].Length;
				} else if (stringIndex + 1 < strings.Length){
					stringIndex++;
					charIndex = 0;
				} else {
					if (name == "scene_42"){
						Debug.Log("accept");
						cutsceneManager.GetComponent<CutsceneManager>().hideCutscene();
					} else {
						cutsceneManager.GetComponent<CutsceneManager>().hideCutscene();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Only sets a flag; the next Update handles it like a key press.
	/// </summary>
	public void TouchedScreen() {
		toched = true;
	}
}
