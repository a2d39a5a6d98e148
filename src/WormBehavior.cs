using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Walks left or right and turns around based on a sight line against the "Solid" layer.
/// </summary>
public class WormBehavior : MonoBehaviour {
	public GameObject player;
	public float speed = 20.0f;	
	public Rigidbody2D body2d;
	public Transform sightStart;
	public Transform sightEnd;
	private bool collision = false;
	public bool needsCollision = true;

	// Use this for initialization
	void Start () {
		body2d = GetComponent<Rigidbody2D> ();
		this.player = GameObject.Find ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		// define mandible line for the sight to turn
		collision = Physics2D.Linecast (sightStart.position, sightEnd.position, 1 << LayerMask.NameToLayer ("Solid"));
		Debug.DrawLine (sightStart.position, sightEnd.position, Color.green);
		// With needsCollision true it turns when the line hits a wall; with false it turns when
		// the line stops touching solid ground.
		if (collision == needsCollision) {
			// Flips between 1 and -1; any other x becomes 1.
			transform.localScale = new Vector3 (this.transform.localScale.x == 1.0f ? -1 : 1, 1, 1);
		}

		if (player) {
			// The sign of the scale x sets the direction: with speed 20 it moves at +20 or -20
			// units per second.
			body2d.velocity = new Vector2 (transform.localScale.x, 0) * speed;
		}
	}
}
