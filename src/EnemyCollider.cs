/*
 * When the Player enters the trigger while the linked RoachBehavior has speed zero, calls
 * HeroVariables.roachRise and sets speed to 90, so it fires only once.
 */
using UnityEngine;

public class EnemyCollider : MonoBehaviour {
	public GameObject enemy;
	void OnTriggerEnter2D(Collider2D target){
		if(target.gameObject.tag == "Player"){
			float speed = enemy.GetComponent<RoachBehavior>().speed;
			if(speed == 0.0f){
				GameObject.Find("HeroVariables").GetComponent<HeroVariables>().roachRise();
				enemy.GetComponent<RoachBehavior>().speed = 90.0f;
			}
		}
	}
}
