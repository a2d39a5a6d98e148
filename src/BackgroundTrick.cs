using UnityEngine;

public class BackgroundTrick : MonoBehaviour {
	
	public GameObject specialBG;
	public GameObject regularBG;
	public GameObject lamps;
	public GameObject screens;
	public GameObject lights;
	public GameObject spikes;
	public GameObject enemies;
	public GameObject variables;
	
	// Use this for initialization
	void Start () {
		// Only when HeroVariables exists and oceanView is still false does it switch to the
		// special background and hide lamps, screens, lights, spikes and enemies. Otherwise the
		// scene stays as built.
		variables = GameObject.Find("HeroVariables");
		if(variables){
			//CHECK IF THE CUTSCENE HAS BEEN PLAYED
			bool oceanView = variables.GetComponent<HeroVariables>().oceanView;
			
			if(oceanView == false){
				specialBG.active = true;
				regularBG.active = false;
				lamps.active = false;
				screens.active = false;
				lights.active = false;
				
				spikes.active = false;
				enemies.active = false;

			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
