using UnityEngine;

/// <summary>
/// Pickup that unlocks the map on player contact, shows info, and destroys itself. If gameMap is
/// already set, it deactivates itself.
/// </summary>
public class FoundMapStation : MonoBehaviour {

	public GameObject variables;
	public GameObject info;
	// Use this for initialization
	void Start () {
		variables = GameObject.Find("HeroVariables");
	}
	
	// Update is called once per frame
	void Update () {
		if(!variables)
		{
			variables = GameObject.Find("HeroVariables");
		}else{
			bool gameMap = variables.GetComponent<HeroVariables>().gameMap;
			
			if(gameMap){
				this.gameObject.active = false;
			}
		}
	}
	
	void OnTriggerEnter2D (Collider2D target)
	{
		
		if(target.gameObject.tag == "Player")
		{
			// Until HeroVariables has been found, a touch is ignored and the pickup stays.
			if(variables)
			{
				//SOUND
				target.gameObject.GetComponent<PlayerSounds>().soundPowerup();
				
				//UNLOCK MAP
				variables.GetComponent<HeroVariables>().mapFound();
				
				//SHOW SIGN
				info.GetComponent<Desapear>().show();
				
				//DESTROY OBJECT
				Destroy(this.gameObject);
			}
		}
	}
}
