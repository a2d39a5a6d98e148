/*
 * Turns the child named "Solid" on or off by how high the player is above this platform, and keeps
 * looking up "Player" by name until one exists.
 */
using UnityEngine;

public class CloudPlatform : MonoBehaviour {
	
	public GameObject Player;
	
	// Use this for initialization
	void Start () {
		if(!Player)
		{
			Player = GameObject.Find("Player");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!Player){
			Player = GameObject.Find("Player");
		}else if(Player.transform.position.y > transform.position.y + 16){
			GameObject solid = transform.Find("Solid").gameObject;
			
			solid.active = true;
		}else if(Player.transform.position.y < transform.position.y + 4){
			GameObject solid = transform.Find("Solid").gameObject;
			
			solid.active = false;
		}
	}
}
