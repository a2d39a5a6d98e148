using UnityEngine;

/// <summary>
/// Starts a boss encounter once, when the player enters this trigger: it freezes player movement,
/// hides the boss interface and calls the entrance of the boss named by bossname.
/// </summary>
public class BossTrigger : MonoBehaviour {

    public GameObject player = null;
    public GameObject variables = null;
	public GameObject boss = null;
		
    private bool activated = false;
	/// <summary>
	/// Must be set, since an empty name disables the trigger; names other than "Droid" or "Bee"
	/// freeze the player without starting a boss.
	/// </summary>
	public string bossname = string.Empty;

    void OnTriggerEnter2D(Collider2D target) {  
        if(target.gameObject.tag == "Player" && !activated && bossname != string.Empty) {
            activated = true;
            player.GetComponent<Walk>().holdOn = true;
            player.GetComponent<Jump>().holdOn = true;	
            boss.GetComponent<BossVariables>().hideInterface = true;

			if(bossname == "Droid"){
				boss.GetComponent<BossDroidBehavior>().showYourself();
			}else if (bossname == "Bee"){
                
                GameObject doors = GameObject.Find("Doors");
                
                doors.GetComponent<DoorClose>().DoorReveal();

                boss.GetComponent<BossBeeBehavior>().showYourself();
            }     
        }
    }

    void Start () {

        if(!player && !activated){
            player = GameObject.Find ("Player");
        }
        
        if(!variables){
            variables = GameObject.Find ("HeroVariables");
        }
        
    }
	
	void Update () {
        
        // The player lookup stops after activation; both lookups retry every frame until found.
        if(!player && !activated){
            player = GameObject.Find ("Player");
        }

        if(!variables){
            variables = GameObject.Find ("HeroVariables");
        }
        
	}
}
