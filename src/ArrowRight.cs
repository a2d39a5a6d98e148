/* 
	ArrowRight 
	
	Notes:
		This script controls the movement of the projectiles in the game
	
*/

using UnityEngine;

public class ArrowRight : MonoBehaviour
{
    private Rigidbody2D myBody;
    private int speed = -100;

    void Awake()
    {
        myBody = GetComponent<Rigidbody2D>();
    }

    public GameObject dustPrefab;

    void OnTriggerEnter2D(Collider2D target)
    {
	    // Dust spawns 4 units left of the arrow, and any trigger contact destroys the arrow.
	    Instantiate(dustPrefab, new Vector2(transform.position.x-4,transform.position.y), Quaternion.identity); 
	    Destroy(this.gameObject);
    }

    void FixedUpdate()
    {
        // Only x is overwritten each physics step, so y keeps other forces. A speed of -100 moves
        // it left.
        Vector2 tmpvel = myBody.velocity;
        tmpvel.x = speed;
        myBody.velocity = tmpvel;
    }
}
