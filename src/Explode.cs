/*
 * OnExplode replaces the object with totalParts copies of bodyParts. Each copy gets a random
 * horizontal force from -500 up to 2000 and a random upward force from 1000 up to 10000.
 */
using UnityEngine;

public class Explode : MonoBehaviour 
{
	public BodyParts bodyParts;
	public int totalParts = 8;
	void Start () {
	}
	void Update () {
	}

	void OnTriggerEnter2D(Collider2D target){
		if (target.gameObject.tag == "Deadly") {
		}
	}

	void OnCollisionEnter2D(Collision2D target){
		if (target.gameObject.tag == "Deadly") {
		}
	}
	void OnExplode()
	{
		// Destroy is deferred to the end of the frame, so transform can still be read in the loop
		// below.
		Destroy(this.gameObject);
		Transform tr = transform;
		
		for(var i = 0; i< totalParts; i++)
		{
			var offset = tr.TransformPoint(0,-100, 0);
			
			var item = Instantiate(bodyParts, tr.position, Quaternion.identity);
			item.GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(-500,2000));
			item.GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(1000, 10000));
		}
	}
}
