using UnityEngine;

/// <summary>
/// Freezes the player and hides the boss interface on scene start; the mutant boss releases both
/// when its intro ends.
/// </summary>
public class FinalBossRule : MonoBehaviour {

    public GameObject player = null;
    public GameObject boss = null;
    
	// Use this for initialization
	void Start () {
        
        player.GetComponent<Walk>().holdOn = true;
        player.GetComponent<Jump>().holdOn = true;
        boss.GetComponent<BossVariables>().hideInterface = true;
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
