/*
 * Chest prompt for the knife. Entering the trigger arms Arrow and towardSign, and Update mirrors
 * HeroVariables.knifeShoot into chestOpen and the chest's visibility. UpArrow while armed calls
 * knifeFound, plays a sound and shows Sign for hideDelay seconds.
 */
using UnityEngine;

public class FoundKnife : MonoBehaviour {
	public GameObject chest;
	public GameObject heroVariables;
	
	public bool chestOpen;
	public bool towardSign;
	public GameObject Arrow;
	
	public GameObject Sign;
	private float timeElapsed;
	public float hideDelay = 4.0F;
	
	
	void OnTriggerEnter2D (Collider2D target)
	{
		if(target.gameObject.tag == "Player" && !chestOpen)
		{
			towardSign = true;
			Arrow.active = true;
		}
	}
	void OnTriggerExit2D(Collider2D target)
	{
		if(target.gameObject.tag == "Player")
		{
			towardSign = false;
			Arrow.active = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		//CHECK IF CHEST IS BEEN OPEN
		if(!heroVariables)
		{
			heroVariables = GameObject.Find("HeroVariables");
		}else{
			// This is read before the key check, so the sign test below sees the value from before
			// this frame's collect call.
			chestOpen = heroVariables.GetComponent<HeroVariables>().knifeShoot;
		}
		
		//IF OPEN IT
		if(chestOpen){
			chest.active = false;
		}else{
			chest.active = true;
		}

		//COLLECT THE ITEM
		if(Input.GetKeyDown(KeyCode.UpArrow))
		{
			
			//GET THE ITEM
			if(heroVariables && towardSign == true)
			{
				heroVariables.GetComponent<HeroVariables>().knifeFound();
				GameObject player = GameObject.Find("Player");
				
				if(player)
				{
					player.GetComponent<PlayerSounds>().soundAbility();
				}
			}
			
			//SHOW SIGN
			if(towardSign == true && !chestOpen)
			{
				
				timeElapsed = 0;
				Sign.active = true;		
			} 
		}
		
		if(towardSign == false)
		{
			Sign.active = false;
		}
		
		//HIDE SIGN
		if(Sign.active && timeElapsed > hideDelay)
		{
			Sign.active = false;
		}
		
		timeElapsed += Time.deltaTime;
	}
}
