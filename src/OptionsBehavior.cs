/*
 * Handles the options panel. The two toggles flip soundActive and fxActive on HeroVariables and
 * set the matching button label to ON or OFF, and HideOptions closes the panel. Labels change only
 * when toggled, not when the panel opens. PlayerSounds reads fxActive on every sound, so an
 * effects toggle applies there at once, while GameSounds reads it only in its Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OptionsBehavior : MonoBehaviour
{
	public GameObject variables;
	public GameObject optionsPannel;
	public GameObject soundBtnText;
	public GameObject fxBtnText;
	// Use this for initialization
	void Awake() {
    variables  = GameObject.Find("HeroVariables");
}
	public void ToggleSound()
	{
		var active = variables.GetComponent<HeroVariables>().soundActive;
		if (active)
		{
			variables.GetComponent<HeroVariables>().soundActive = false;
			soundBtnText.GetComponent<Text>().text = "OFF";
		}
		else
		{
			variables.GetComponent<HeroVariables>().soundActive = true;
			soundBtnText.GetComponent<Text>().text = "ON";
		}
	}
	public void ToggleFx()
	{
		var active = variables.GetComponent<HeroVariables>().fxActive;
		if (active)
		{
			variables.GetComponent<HeroVariables>().fxActive = false;
			fxBtnText.GetComponent<Text>().text = "OFF";
		}
		else
		{
			variables.GetComponent<HeroVariables>().fxActive = true;
			fxBtnText.GetComponent<Text>().text = "ON";
		}
	}
	public void HideOptions()
	{
		optionsPannel.SetActive(false);
	}
}
