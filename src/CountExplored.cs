/*
 * Fills a results screen from saved PlayerPrefs: kills, deaths, how many of the eight secret flags
 * are set, and the stored play time. All the work happens once in Start, and only if an object
 * named HeroVariables exists at that moment; otherwise the four texts keep whatever the scene gave
 * them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CountExplored : MonoBehaviour
{
	public GameObject variables;
	public GameObject killsVal;
	public GameObject deathVal;
	public GameObject secretsVal;
	public GameObject timeVal;

	int secrets;
	// Use this for initialization
	void Start()
	{
		variables = GameObject.Find("HeroVariables");
		if (!variables)
		{
			variables = GameObject.Find("HeroVariables");
		}
		else
		{
			int savedKills = PlayerPrefs.GetInt("killCount");
			// The shown kill count is the stored value plus 3, so a stored 5 displays as 8, and a
			// missing key reads as 0 and shows 3.
			savedKills+= 3;
			killsVal.GetComponent<Text>().text = string.Empty + savedKills;
			int savedDeaths = PlayerPrefs.GetInt("deathCount");
			deathVal.GetComponent<Text>().text = string.Empty + savedDeaths;


			// A secret counts only when its key holds exactly 1; a missing key reads as 0 and is
			// not counted.
			int savedSecrets = 0;
			int firstScr = PlayerPrefs.GetInt("first_secret_found");
			if (firstScr == 1)
			{
				savedSecrets++;
			}
			int secondScr = PlayerPrefs.GetInt("second_secret_found");
			if (secondScr == 1)
			{
				savedSecrets++;
			}
			int thirdScr = PlayerPrefs.GetInt("third_secret_found");
			if (thirdScr == 1)
			{
				savedSecrets++;
			}
			int fourthScr = PlayerPrefs.GetInt("fourth_secret_found");
			if (fourthScr == 1)
			{
				savedSecrets++;
			}
			int fifthScr = PlayerPrefs.GetInt("fifth_secret_found");
			if (fifthScr == 1)
			{
				savedSecrets++;
			}
			int sixthScr = PlayerPrefs.GetInt("sixth_secret_found");
			if (sixthScr == 1)
			{
				savedSecrets++;
			}
			int seventhScr = PlayerPrefs.GetInt("seventh_secret_found");
			if (seventhScr == 1)
			{
				savedSecrets++;
			}
			int eighthScr = PlayerPrefs.GetInt("eighth_secret_found");
			if (eighthScr == 1)
			{
				savedSecrets++;
			}
			secretsVal.GetComponent<Text>().text = savedSecrets + " of 8";
			int hours = PlayerPrefs.GetInt("hours");
			int minutes = PlayerPrefs.GetInt("minutes");
			// Minutes are joined as plain numbers, so 1 hour and 5 minutes shows as 1:5.
			timeVal.GetComponent<Text>().text = string.Empty + hours + ":" + minutes;
		}
	}

}
