/*
 * Mirrors the ability flags and lives from the HeroVariables object each frame, so player
 * components such as FireProjectile read them locally. HeroVariables must exist by Awake, since it
 * is looked up only there.
 */
using UnityEngine;

public class HeroAbilityes : MonoBehaviour
{
		public GameObject variables;

		public bool run;
		public bool doubleJump;
		public bool wallSlide;
		public bool knifeShoot;
		public bool gameMap;

		public int lives;

		void Awake ()
		{
				variables = GameObject.Find("HeroVariables");
		}
		
		void Update ()
		{
				run = variables.GetComponent<HeroVariables>().run;
				doubleJump = variables.GetComponent<HeroVariables>().doubleJump;
				wallSlide = variables.GetComponent<HeroVariables>().wallSlide;
				lives = variables.GetComponent<HeroVariables>().lives;
				knifeShoot = variables.GetComponent<HeroVariables>().knifeShoot;
				gameMap = variables.GetComponent<HeroVariables>().gameMap;
		}
}
