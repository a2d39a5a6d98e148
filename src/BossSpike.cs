/*
 * Destroys itself and leaves an explosion in its place once the Boss object's BossMutantBehavior
 * reports dead; it keeps looking up Boss by name until it is found.
 */
using UnityEngine;

public class BossSpike : MonoBehaviour {

	public GameObject boss;
	public GameObject explosion;

	void Start () {
		if(!boss){
			boss = GameObject.Find("Boss");
		}
	}

	void Update () {
		if(!boss){
			boss = GameObject.Find("Boss");
		}else{
			bool defeated = boss.GetComponent<BossMutantBehavior>().dead;
			if(defeated){
				Vector3 pos = new Vector3(transform.position.x,transform.position.y, transform.position.z);
				Destroy(this.gameObject);
				GameObject anim = Instantiate (explosion, pos, Quaternion.identity);
			}
		}
	}
}
