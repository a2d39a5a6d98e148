/*
 * Provides the game-over controls: showButtons reveals the buttons object and hides MobileGUI,
 * restart loads Scene_enter_restart, quit loads Scene_enter_double, and R restarts only while the
 * buttons are shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartGame : MonoBehaviour
{
    public GameObject buttons;

		public void showButtons()
		{
			buttons.SetActive(true);
			GameObject.Find("MobileGUI").SetActive(false);

		}	
	public void restartGame()
	{
		Application.LoadLevel("Scene_enter_restart");
	}
	public void quitToMain()
	{
		Application.LoadLevel("Scene_enter_double");
		
	}
	// Update is called once per frame
	void Update()
	{
		if (buttons.activeSelf)
		{
			if (Input.GetKeyDown("r"))
			{
				Application.LoadLevel("Scene_enter_restart");
			}
		}
	}
}
