/*
 * Moves the object through the patrolArray waypoints in order at 50 units per second, keeping its
 * own z, and wraps from the last waypoint back to the first; an empty array leaves it still.
 */
using UnityEngine;

public class BlockSpikeBehavior : MonoBehaviour {
	public GameObject[] patrolArray;
	private int current;
	private int initSpeed = 50;

	void Start () {
	
	}

	void FixedUpdate(){
		if(patrolArray.Length > 0){
			Vector3 target = new Vector3(patrolArray[current].transform.position.x, patrolArray[current].transform.position.y, transform.position.z);
			if(transform.position != target){
				transform.position = Vector3.MoveTowards(transform.position, target, initSpeed * Time.deltaTime);
			}else{
				// Reaching a waypoint whose name is not "patrol" mirrors the sprite horizontally,
				// and y and z scale are reset to 1.
				if(patrolArray[current].name != "patrol"){
					Debug.Log("flip");
					transform.localScale = new Vector3(transform.localScale.x * -1, 1, 1);
				}
				if(current + 1 <= patrolArray.Length - 1){
					current ++;
				}else{
					current = 0;
				}
			}
		}
	}
}
