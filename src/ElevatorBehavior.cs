using UnityEngine;

/// <summary>
/// Once moveElevator is called, the elevator moves to target at speed units per second and stops
/// there.
/// </summary>
public class ElevatorBehavior : MonoBehaviour {
	public Transform target;
	public int speed = 30;
	public bool isMoving;

	public void moveElevator() {
		isMoving = true;
	}

	void Update () {
		if (transform.position != target.position && isMoving) {
			transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
		}
	}
}
