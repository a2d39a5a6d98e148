using UnityEngine;

/// <summary>
/// The game's start, called by the menu's buttons: a new game from firstScene, or the saved game.
/// </summary>
public class StartGame : MonoBehaviour {
	public string firstScene;

	public void StartNewGame() {
		GameObject.Find("HeroVariables").GetComponent<HeroVariables>().StartNewGame();
		Application.LoadLevel(firstScene);
	}

	/// <summary>
	/// Loads the scene stored under "scene", or firstScene when nothing is saved.
	/// </summary>
	public void ContinueGame() {
		GameObject.Find("HeroVariables").GetComponent<HeroVariables>().ContinueGame();
		string scene = PlayerPrefs.GetString("scene");
		if (scene == string.Empty) {
			scene = firstScene;
		}
		Application.LoadLevel(scene);
	}
}
