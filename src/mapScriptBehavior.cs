/*
 * Toggles the in-game map with the M key. Each frame it copies the four map flags from
 * HeroVariables. If gameMap is set, M either opens showMap together with each extra piece whose
 * flag is set, or closes all four when the map is already open. Opening is refused while the save
 * terminal reports cantShoot or while an object named Boss exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mapScriptBehavior : MonoBehaviour
{
	public GameObject variables;
	public GameObject player;
	public bool gameMap;
	public bool gameMapTwo;
	public bool gameMapThree;
	public bool gameMapFour;
	public bool active;
	public GameObject showMap;
	public GameObject secondMapPiece;
	public GameObject thirdMapPiece;
	public GameObject fourthMapPiece;

	void Awake()
	{
		variables = GameObject.Find("HeroVariables");
		player = GameObject.Find("Player");
	}
	void Update()
	{
		// cantShoot is rebuilt every frame from SaveTerminal and is treated as false when no such
		// object is found.
		bool cantShoot = false;
		GameObject saveTerminal = GameObject.Find("SaveTerminal");
		if (saveTerminal)
		{
			cantShoot = saveTerminal.GetComponent<SaveGameBehavior>().cantShoot;
		}
		if (!variables)
		{
			variables = GameObject.Find("HeroVariables");
		}
		else
		{
			var heroVars = variables.GetComponent<HeroVariables>();
			gameMap = heroVars.gameMap;
			gameMapTwo = heroVars.gameMapTwo;
			gameMapThree = heroVars.gameMapThree;
			gameMapFour = heroVars.gameMapFour;
			// player is looked up again each frame; without it the map neither opens nor closes.
			player = GameObject.Find("Player");
			if (gameMap && Input.GetKeyDown("m"))
			{
				var boss = GameObject.Find("Boss");
				if (boss)
				{
					cantShoot = true;
				}

				if (!active && player && !cantShoot)
				{
					if (gameMapTwo)
					{
						secondMapPiece.SetActive(true);
						if (!gameMap)
						{
							heroVars.mapFound();
						}
					}
					if (gameMapThree)
					{
						thirdMapPiece.SetActive(true);
						if (!gameMap)
						{
							heroVars.mapFound();
						}
					}
					if (gameMapFour)
					{
						fourthMapPiece.SetActive(true);
						if (!gameMap)
						{
							heroVars.mapFound();
						}
					}
					showMap.SetActive(true);
					active = true;
				}
				else if (active && player)
				{
					// Closing checks only active and player, so neither a boss nor the save
					// terminal keeps the map from being hidden.
					showMap.SetActive(false);
					secondMapPiece.SetActive(false);
					thirdMapPiece.SetActive(false);
					fourthMapPiece.SetActive(false);
					active = false;
				}
			}
		}
	}
}
