/*
 * Works as a save point. It shows sprite 0, or sprite 1 when the scene saved in PlayerPrefs
 * matches the current scene. Pressing Up while SignScript.towardSign is true saves sceneName,
 * restores lives and switches to sprite 1.
 */
using UnityEngine;

public class SaveGame : MonoBehaviour {
	public Sprite[] sprites;
	public string resourceName;
	public string sceneName;
	public Vector2 deployPosition;
	public bool savedGame;
	public GameObject Player;
	// Use this for initialization
	void Start () {
		deployPosition = new Vector2 (this.transform.position.x, this.transform.position.y);
		if (resourceName != string.Empty) {
			sprites = Resources.LoadAll<Sprite>(resourceName);
			GetComponent<SpriteRenderer> ().sprite = sprites [0];
		}
		// This local hides the public sceneName field, so the check uses the LevelDetails name
		// while saving uses the field.
		string sceneName = GameObject.Find ("LevelDetails").GetComponent<LevelDetails>().currentSceneName;
		string save = PlayerPrefs.GetString ("scene");
		if (sceneName == save) {
			GetComponent<SpriteRenderer> ().sprite = sprites [1];
		}
	}
	
	// Update is called once per frame
	void Update () {
		bool towardSign = GetComponent<SignScript>().towardSign;
		if (Input.GetKeyDown (KeyCode.UpArrow) && towardSign) {
			GameObject.Find("HeroVariables").GetComponent<HeroVariables>().savePosition(sceneName);
			GameObject.Find("HeroVariables").GetComponent<HeroVariables>().restoreLives();
			GetComponent<SpriteRenderer> ().sprite = sprites [1];
		}
	}
}
