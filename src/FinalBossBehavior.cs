using UnityEngine;
using System.Collections;

/// <summary>
/// Boss intro: holds the player on Start and reveals the dragon head four seconds later.
/// releasePlayer undoes the hold.
/// </summary>
public class FinalBossBehavior : MonoBehaviour {
	
	public GameObject variables;
	public GameObject player;

	//GET CONTROL
	public GameObject bossHead;
	public GameObject bossBody;

	/// <summary>
	/// Starts true so the interface is hidden from the first frame.
	/// </summary>
	public bool hideInterface = true;

	// Use this for initialization
	void Start () {
		if(!variables)
		{
			variables = GameObject.Find("HeroVariables");
		}
		
		holdPlayer();

		StartCoroutine(showBoss());
	}
	 IEnumerator showBoss() {
         //WAIT A LITTLE TO SWITCH
         yield return new WaitForSeconds(4);
		bossHead.GetComponent<BossDragonHeadBehavior>().RevealHimself();
    }
	
	public void holdPlayer(){
		hideInterface = true;

		//HOLD THE PLAYER
		player.GetComponent<Walk>().holdOn = true;
		player.GetComponent<Jump>().holdOn = true;
	}
	
	public void releasePlayer(){
		hideInterface = false;
		
		//RELEASE THE PLAYER
		player.GetComponent<Walk>().holdOn = false;
		player.GetComponent<Jump>().holdOn = false;
	}

	/// <summary>
	/// Deactivates the head and body together.
	/// </summary>
	public void hideBoss(){
		bossHead.active = false;
		bossBody.active = false;
	}

	
	// Update is called once per frame
	void Update () {
	
	}
}
