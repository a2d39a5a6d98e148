using UnityEngine;

/// <summary>
/// Works out each physics step whether the hero stands on something, touches a wall on the side it
/// faces, or touches a block there, from overlap queries against the inspector's layer masks.
/// </summary>
public class CollisionState : MonoBehaviour {
	public LayerMask collisionLayer;
	public LayerMask blockLayer;
	public bool standing;
	public bool onWall;
	public bool onBlock;
	public Vector2 bottomPosition = new Vector2(0, -8);
	public Vector2 rightPosition = new Vector2(6, 0);
	public Vector2 leftPosition = new Vector2(-6, 0);
	public float collisionRadius = 2f;

	void FixedUpdate() {
		Vector2 pos = bottomPosition + (Vector2)transform.position;
		standing = Physics2D.OverlapCircle(pos, collisionRadius, collisionLayer);

		pos = (transform.localScale.x > 0 ? rightPosition : leftPosition) + (Vector2)transform.position;
		onWall = Physics2D.OverlapCircle(pos, collisionRadius, collisionLayer);
		onBlock = Physics2D.OverlapCircle(pos, collisionRadius, blockLayer);
	}
}
