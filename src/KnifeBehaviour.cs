using UnityEngine;
using System.Collections;

/// <summary>
/// The thrown knife flies along x at speed; FireProjectile reverses it for a hero facing left. It
/// is gone on contact with anything but the Player, or after lifeTime seconds.
/// </summary>
public class KnifeBehaviour : MonoBehaviour {
	public float speed = 200f;
	public float lifeTime = 2f;

	void Start () {
		StartCoroutine(DestroySelf());
	}

	private IEnumerator DestroySelf(){
		yield return new WaitForSeconds(lifeTime);
		Destroy(this.gameObject);
	}

	void OnTriggerEnter2D(Collider2D target) {
		if (target.gameObject.tag != "Player") {
			Destroy(this.gameObject);
		}
	}

	void Update () {
		transform.position = new Vector3(transform.position.x + speed * Time.deltaTime, transform.position.y, transform.position.z);
	}
}
