/*
 * Once a Player-tagged collider enters its trigger, it glides toward currentDest and keeps moving,
 * since nothing here resets isMoving.
 */
using UnityEngine;

public class FakeSpider : MonoBehaviour {

	public Transform currentDest;
	public bool isMoving;
	public int speed = 30;

	void OnTriggerEnter2D(Collider2D collision){
		if(collision.gameObject.tag == "Player"){
			isMoving = true;
		}
	}

	// Update is called once per frame
	void Update () {
	// MoveTowards never overshoots; speed 30 gives 30 units per second, or 0.5 per frame at 60
	// fps.
	if(transform.position != currentDest.position && isMoving){
			transform.position = Vector3.MoveTowards(transform.position, currentDest.position, speed* Time.deltaTime);
		}
	}
}
