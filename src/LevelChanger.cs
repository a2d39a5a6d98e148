/*
 * Moves the player to levelName on entering the trigger: it disables the input object, stores
 * currentLevelNum under roomID in PlayerPrefs, starts the LocalFadeCanvas fade, and loads the
 * scene one second later.
 */
using UnityEngine;
using System.Collections;

public class LevelChanger : MonoBehaviour {
	public GameObject heroVariables;
	public GameObject input;
	public int currentLevelNum = 0;
	public string levelName;

	void Start ()
	{
	}
	void OnTriggerEnter2D(Collider2D target)
	{
		if (target.gameObject.tag == "Player") {
			input.SetActive(false);
			StartCoroutine(changeLevel());
		}
	}
	IEnumerator changeLevel () 
	{
		PlayerPrefs.SetInt("roomID", currentLevelNum);
		var fadeEffect = GameObject.Find("LocalFadeCanvas").GetComponent<LocalFadeEffect>();
		fadeEffect.panel.SetActive(true);
		fadeEffect.SimpleFadeIn();
		yield return new WaitForSeconds(1F);
		Application.LoadLevel(levelName);
	}
}
