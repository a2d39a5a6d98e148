/*
 * Save point. Entering the trigger arms the prompt and sets cantShoot. UpArrow while armed saves
 * sceneName and restores lives on HeroVariables, hides the interface, holds Walk and Jump, and
 * shows saveBeam. gameSaved releases everything one second later and shows the save info.
 */
using UnityEngine;
using System.Collections;

public class SaveGameBehavior : MonoBehaviour {
	public bool towardSign;
	public GameObject Arrow;
	public bool mobileInput;
	public GameObject saveButton;
	public GameObject saveBeam;
	public string sceneName;
	public Transform deployPosition;
	public GameObject player;
	public bool hideInterface;
	public bool cantShoot;
	public GameObject variables;
	public GameObject info;

	void OnTriggerEnter2D (Collider2D target)
	{
		if(target.gameObject.tag == "Player")
		{
			cantShoot = true;
			towardSign = true;
			Arrow.active = true;
			
			//MOBILE GUI
			if(mobileInput)
			{
				saveButton.active = true;
			}
		}
	}
	void OnTriggerExit2D(Collider2D target)
	{
		if(target.gameObject.tag == "Player")
		{
			cantShoot = false;
			towardSign = false;
			Arrow.active = false;
		
			//MOBILE GUI
			if(mobileInput)
			{
				saveButton.active = false;
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		variables = GameObject.Find("HeroVariables");
	}
	
	// Update is called once per frame
	void Update () {
		if(!variables)
		{
			variables = GameObject.Find("HeroVariables");
		}
		
		// HeroVariables is fetched by name for each call here, not through the variables field.
		if(Input.GetKeyDown(KeyCode.UpArrow) && towardSign == true)
		{
			//SAVE THE CURRENT POSITION
			GameObject.Find("HeroVariables").GetComponent<HeroVariables>().savePosition(sceneName);
			
			//RESTORE LIFES 
			GameObject.Find("HeroVariables").GetComponent<HeroVariables>().restoreLives();
			
			//HIDE INTERFACE
			hideInterface = true;
			
			//HOLD PLAYER
			player.GetComponent<Walk>().holdOn= true;
			player.GetComponent<Jump>().holdOn = true;
		
			//SHOW DIFF
			saveBeam.active = true;
			
			// Each press starts its own coroutine, so a second press within the second gets its
			// own release one second after it.
			StartCoroutine(gameSaved());
        }
	}
	
	IEnumerator gameSaved() {
         //WAIT A LITTLE TO SWITCH
         yield return new WaitForSeconds(1);
         // towardSign is not cleared, so another UpArrow while still inside the trigger saves
         // again.
         hideInterface = false;
        player.GetComponent<Walk>().holdOn= false;
		player.GetComponent<Jump>().holdOn = false;

		saveBeam.active = false;
		info.GetComponent<Desapear>().saveGame();
	
     }
}
