/*
 * Typewriter dialog for cutscenes. After a 1 s pause, a coroutine reveals the current string one
 * character every 0.04 s. Space, Z or a screen touch first completes the line, then moves to the
 * next line, and after the last line ends the dialog. The ending depends on the active scene's
 * name: start the spider boss fight, chain into the devil's dialog and then send the actor
 * running, make the actor fade away, or by default hide the dialog and make the actor run. The
 * arrow appears once the whole line is shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class CutsceneDialog : MonoBehaviour {
	public GameObject actor;
	public GameObject gui;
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
	
	/// <summary>
	/// The text is updated every tick, but charIndex stops growing once it passes the string's
	/// length. Example: "Hi" shows "", "H", then "Hi" over three ticks.
	/// </summary>
	IEnumerator displayTimer(){
		yield return new WaitForSeconds (1f);
		// The loop has no exit and runs for as long as the component does.
		while (true) {
			yield return new WaitForSeconds (speed);
			// The NEWLINE markers are replaced in the array itself, so the length checks in Update
			// see the string after replacement.
			strings [stringIndex] = strings [stringIndex].Replace ("NEWLINE", "\n");
			if (charIndex <= strings [stringIndex].Length) {
				textarea.text = strings[stringIndex].Substring(0, charIndex);
				audio.clip = click;
				charIndex ++;
			}
		}
	}

	void Update () {
		if (stringIndex < strings.Length) {
			if (charIndex < strings [stringIndex].Length) {
				arrow.active = false;
			} else {
				arrow.active = true;
			}
		}
		// The keyboard and touch branches make the same three-way choice: show the full line, move
		// on with charIndex reset to 0, or finish when no later string exists.
		if(Input.GetKeyDown (KeyCode.Space) || Input.GetKeyDown(KeyCode.Z)){
			if(stringIndex < strings.Length){
				if(charIndex < strings[stringIndex].Length){
					charIndex = strings[stringIndex].Length;
				} else if (stringIndex + 1 < strings.Length){
					stringIndex ++;
					charIndex = 0;
				}else{
					Scene actualScene = SceneManager.GetActiveScene();
					if(actualScene.name == "scene_boss_spider"){
						gui.GetComponent<introAnimationBehavior>().hideDialog();
						GameObject.Find("BossSpider").GetComponent<BossSpiderBehavior>().beginFight();
					}else if(actualScene.name == "scene_cutscene_3"){
						// In scene_cutscene_3, which object exists picks the step. If Dialog is
						// present, the first talk is ending and the devil's dialog starts.
						// Otherwise, if DevilDialog is present, it is hidden, cutscene11 is set
						// and the actor runs.
						GameObject dialog = GameObject.Find("Dialog");
						GameObject dialogDevil = GameObject.Find("DevilDialog");
						if(dialog){
							gui.GetComponent<introAnimationBehavior>().hideDialog();
							gui.GetComponent<DevilAnimationBehavior>().startDevilDialog();
						}else if(dialogDevil){
							gui.GetComponent<DevilAnimationBehavior>().hideDialog();
							GameObject variables = GameObject.Find("HeroVariables");
							variables.GetComponent<HeroVariables>().cutscene11 = true;
							actor.GetComponent<DarkHero>().makeRun();
						}
					}else if(actualScene.name == "scene_cutscene_4"){
						gui.GetComponent<introAnimationBehavior>().hideDialog();
						actor.GetComponent<DarkHero>().Disappear();
					}else{
						gui.GetComponent<introAnimationBehavior>().hideDialog();
						actor.GetComponent<DarkHero>().makeRun();
					}
				}
			}
		}
		// toched is cleared before acting, so one touch advances the dialog only once.
		if(toched){
			toched = false;
			if(stringIndex < strings.Length){
				if(charIndex < strings[stringIndex].Length){
					charIndex = strings[stringIndex].Length;
				} else if (stringIndex + 1 < strings.Length){
					stringIndex ++;
					charIndex = 0;
				}else{
					Scene actualScene = SceneManager.GetActiveScene();
					if(actualScene.name == "scene_boss_spider"){
						gui.GetComponent<introAnimationBehavior>().hideDialog();
						GameObject.Find("BossSpider").GetComponent<BossSpiderBehavior>().beginFight();
					}else if(actualScene.name == "scene_cutscene_3"){
						GameObject dialog = GameObject.Find("Dialog");
						GameObject dialogDevil = GameObject.Find("DevilDialog");
						if(dialog){
							gui.GetComponent<introAnimationBehavior>().hideDialog();
							gui.GetComponent<DevilAnimationBehavior>().startDevilDialog();
						}else if(dialogDevil){
							gui.GetComponent<DevilAnimationBehavior>().hideDialog();
							GameObject variables = GameObject.Find("HeroVariables");
							variables.GetComponent<HeroVariables>().cutscene11 = true;
							actor.GetComponent<DarkHero>().makeRun();
						}
					}else if(actualScene.name == "scene_cutscene_4"){
						gui.GetComponent<introAnimationBehavior>().hideDialog();
						actor.GetComponent<DarkHero>().Disappear();
					}else{
						gui.GetComponent<introAnimationBehavior>().hideDialog();
						actor.GetComponent<DarkHero>().makeRun();
					}
				}
			}
		}
	}

	/// <summary>
	/// Sets the flag that Update acts on during its next frame.
	/// </summary>
	public void TouchedScreen(){
		toched = true;
	}
}
