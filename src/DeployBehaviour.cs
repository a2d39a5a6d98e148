/*
 * Places the player at a spawn marker when the scene starts. If a saved game is pending and its
 * scene matches, the player moves to Deploy_saved and savedGame is cleared. Then roomID from
 * PlayerPrefs is compared with the current level number to pick Deploy_0, Deploy_1 or Deploy_2.
 */
using UnityEngine;

public class DeployBehaviour : MonoBehaviour
{

		private int fromLvl;
		private int currentLvl;

		public GameObject heroVariables;
		public GameObject lvlDetails;

		public Vector3 deploy;

		// Use this for initialization
		void Start ()
		{

				heroVariables = GameObject.Find ("HeroVariables");
				lvlDetails = GameObject.Find ("LevelDetails");

				fromLvl = PlayerPrefs.GetInt ("roomID");
				currentLvl = lvlDetails.GetComponent<LevelDetails> ().currentLevelNum;

				bool savedGame = heroVariables.GetComponent<HeroVariables> ().savedGame;

				if (savedGame) {

						string currentSceneName = GameObject.Find ("LevelDetails").GetComponent<LevelDetails> ().currentSceneName;
						string sceneName = PlayerPrefs.GetString ("scene");

						if (currentSceneName == sceneName) {
								deploy = GameObject.Find ("Deploy_saved").transform.position;
								transform.position = new Vector3 (deploy.x, deploy.y, 0);
								heroVariables.GetComponent<HeroVariables> ().savedGame = false;
								heroVariables.GetComponent<HeroVariables> ().soundDeploy ();
						}
				}
		
				if (currentLvl == 0 && fromLvl == 0) {
						deploy = GameObject.Find ("Deploy_0").transform.position;
						transform.position = new Vector3 (deploy.x, deploy.y, 0);
				} else if (fromLvl < currentLvl && currentLvl != 0 && (fromLvl != 0 || !savedGame)) {
						deploy = GameObject.Find ("Deploy_0").transform.position;
						transform.position = new Vector3 (deploy.x, deploy.y, 0);
				} else if (fromLvl > currentLvl && (fromLvl - currentLvl) == 1) { 
						deploy = GameObject.Find ("Deploy_1").transform.position;
						transform.position = new Vector3 (deploy.x, deploy.y, 0);
				} else if (fromLvl > currentLvl && (fromLvl - currentLvl) >= 2) {
						deploy = GameObject.Find ("Deploy_2").transform.position;
						transform.position = new Vector3 (deploy.x, deploy.y, 0);
				}
		}

		// Update is called once per frame
		void Update ()
		{
		
		}
}
