/*
 * Pickup for the second extra life. It turns itself off once HeroVariables.secondExtraLive is set.
 * A Player touching it plays the powerup sound, calls secondExtraLifeFound, shows the medkit info
 * and destroys the pickup.
 */
using UnityEngine;

public class FoundSecondExtraLifeStation : MonoBehaviour {

	public GameObject variables;
	public GameObject info;
	// Use this for initialization
	void Start () {
		variables = GameObject.Find("HeroVariables");
	}
	
	// Update is called once per frame
	void Update () {
		// Start's lookup can fail, so it is retried every frame until HeroVariables exists.
		if(!variables)
		{
			variables = GameObject.Find("HeroVariables");
		}else{
			bool secondExtraLive = variables.GetComponent<HeroVariables>().secondExtraLive;
			
			if(secondExtraLive){
				this.gameObject.active = false;
			}
		}
	}
	
	void OnTriggerEnter2D (Collider2D target)
	{
		
		if(target.gameObject.tag == "Player")
		{
			// Without HeroVariables, a touch does nothing and the pickup stays.
			if(variables)
			{
				//SOUND
				target.gameObject.GetComponent<PlayerSounds>().soundPowerup();
				
				//RESTORE LIFE
				variables.GetComponent<HeroVariables>().secondExtraLifeFound();
				
				//SHOW MEDKIT
				info.GetComponent<Desapear>().showMedkit();
				
				//DESTROY OBJECT
				Destroy(this.gameObject);
			}
		}
	}
}
