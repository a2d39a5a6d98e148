/*
 * Wall switch whose effect depends on the scene name in LevelDetails. In scene_15, scene_46 and
 * scene_47 a Player entry arms the prompt. UpArrow while armed sets HeroVariables.door01 and shows
 * info in scene_15, or hides the Boss interface and calls moveElevator in the other two. For any
 * other scene name, the trigger handlers leave the prompt untouched.
 */
using UnityEngine;

public class switchBehavior : MonoBehaviour {
	public bool towardSign;
	public GameObject Arrow;
	public bool mobileInput;
	public GameObject switchButton;
	
	public bool hideInterface;
	public bool cantShoot;
	public GameObject variables;
	public GameObject info;
	
	void Start()
	{
		// The found GameObject converts to bool, so mobileInput is true only when a MobileGUI
		// object exists.
		mobileInput = GameObject.Find("MobileGUI");
	}
	
	
	void OnTriggerEnter2D (Collider2D target)
	{
		string currentSceneName = GameObject.Find("LevelDetails").GetComponent<LevelDetails>().currentSceneName;
		
		// In scene_15 the prompt arms only while door01 is false, so once the switch has been
		// used, coming back does not arm it again.
		if(currentSceneName == "scene_15"){
			//CHECK THE STATUS OF THE PREVIOUS SWITCH
			bool door01 = variables.GetComponent<HeroVariables>().door01;
			
			///ONLY WORKS IF THE PREVIOUS SWITCH IS OFF
			if(door01 == false)
			{
				if(target.gameObject.tag == "Player")
				{
					cantShoot = true;
					towardSign = true;
					Arrow.active = true;
					
					//MOBILE GUI
					if(mobileInput)
					{
						switchButton.active = true;
					}
				}
			}
		}else if(currentSceneName == "scene_46" && target.gameObject.tag == "Player"){
			
			// In scene_46 and scene_47 the prompt arms on every Player entry, so the switch works
			// again after leaving and returning.
			cantShoot = true;
			towardSign = true;
			Arrow.active = true;
			
			//MOBILE GUI
			if(mobileInput)
			{
				switchButton.active = true;
			}
			
		}else if(currentSceneName == "scene_47" && target.gameObject.tag == "Player"){
			
			cantShoot = true;
			towardSign = true;
			Arrow.active = true;
			
			//MOBILE GUI
			if(mobileInput)
			{
				switchButton.active = true;
			}
		}
	}
	void OnTriggerExit2D(Collider2D target)
	{
		//CHECK THE STATUS OF THE PREVIOUS SWITCH
		string currentSceneName = GameObject.Find("LevelDetails").GetComponent<LevelDetails>().currentSceneName;
		
		
		// Exit disarms the same way in all three scenes and leaves the fields unchanged in any
		// other scene.
		if(currentSceneName == "scene_15"){		
			if(target.gameObject.tag == "Player")
			{
				cantShoot = false;
				towardSign = false;
				Arrow.active = false;
				
				//MOBILE GUI
				if(mobileInput)
				{
					switchButton.active = false;
				}
			}
		}else if(currentSceneName == "scene_46"){		
			if(target.gameObject.tag == "Player")
			{
				cantShoot = false;
				towardSign = false;
				Arrow.active = false;
				
				//MOBILE GUI
				if(mobileInput)
				{
					switchButton.active = false;
				}
			}
		}else if(currentSceneName == "scene_47"){		
			if(target.gameObject.tag == "Player")
			{
				cantShoot = false;
				towardSign = false;
				Arrow.active = false;
				
				//MOBILE GUI
				if(mobileInput)
				{
					switchButton.active = false;
				}
			}
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		string currentSceneName = GameObject.Find("LevelDetails").GetComponent<LevelDetails>().currentSceneName;
		
		GameObject player = GameObject.Find("Player");
		
		if(!variables)
		{
			variables = GameObject.Find("HeroVariables");
		}
		
		// Each branch below clears towardSign, so one press fires the switch once, and a further
		// use needs a fresh trigger entry.
		if(Input.GetKeyDown(KeyCode.UpArrow) && towardSign == true)
		{
			if(player)
			{
				player.gameObject.GetComponent<PlayerSounds>().soundPowerup();
			}
			
			// In this scene soundPowerup is called a second time on the same press, after the
			// null-checked call above.
			if(currentSceneName == "scene_15"){
				//OPEN SWITCH
				variables.GetComponent<HeroVariables>().door01 = true;
				
				//HIDE ARROW
				cantShoot = false;
				towardSign = false;
				Arrow.active = false;
				
				//MOBILE GUI
				if(mobileInput)
				{
					switchButton.active = false;
				}
				
				//GET SOUND
				player.gameObject.GetComponent<PlayerSounds>().soundPowerup();
				info.GetComponent<Desapear>().show();
			}else if(currentSceneName == "scene_46"){
				//HIDE ARROW
				cantShoot = false;
				towardSign = false;
				Arrow.active = false;
				
				//MOBILE GUI
				if(mobileInput)
				{
					switchButton.active = false;
				}

				// Boss and Elevator are looked up by name on each press, after the prompt has
				// already been disarmed.
				GameObject boss = GameObject.Find("Boss");
				boss.GetComponent<BossVariables>().hideInterface = true;

				//MOVE ELEVATOR
				GameObject elevator = GameObject.Find("Elevator");
				elevator.GetComponent<ElevatorBehavior>().moveElevator();


			}else if(currentSceneName == "scene_47"){
				//HIDE ARROW
				cantShoot = false;
				towardSign = false;
				Arrow.active = false;
				
				//MOBILE GUI
				if(mobileInput)
				{
					switchButton.active = false;
				}
				
				GameObject boss = GameObject.Find("Boss");
				boss.GetComponent<BossVariables>().hideInterface = true;

				//MOVE ELEVATOR
				GameObject elevator = GameObject.Find("Elevator");
				elevator.GetComponent<ElevatorBehavior>().moveElevator();
			}
        }
	}
}
