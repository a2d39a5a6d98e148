/*
 * Moves the projectile toward endPoint at initSpeed units per second and destroys it 3 seconds
 * after it starts, whether or not it arrived.
 */
using UnityEngine;
using System.Collections;

public class FirewallProjectileBehavior : MonoBehaviour 
{
	public Transform endPoint;
	public int initSpeed = 120;

	void Start () {
		StartCoroutine(DestroySelf());
	}

	private IEnumerator DestroySelf(){
		yield return new WaitForSeconds(3);
		Destroy(this.gameObject);
	}

	void Update () {
		if(this.transform.position != endPoint.position)
		{
			this.transform.position = Vector3.MoveTowards ( this.transform.position , endPoint.position , initSpeed * Time.deltaTime);
		}
	}
}
