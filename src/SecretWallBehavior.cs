/*
 * Hides a secret wall by dropping its material alpha to 0 while the player is inside its trigger
 * and restoring alpha 1 on exit. After makeInvisible sets open, enter and exit are ignored and the
 * wall stays transparent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SecretWallBehavior : MonoBehaviour
{

	SpriteRenderer spriteRenderer;
	Color start;
	Color end;
	public bool open;
	// Use this for initialization
	void Start()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
		start = spriteRenderer.color;
	}
	void OnTriggerEnter2D(Collider2D target)
	{
		if (target.gameObject.tag == "Player" && !open)
		{
			spriteRenderer.material.color = new Color(start.r, start.g, start.b, 0f);
		}

	}
	void OnTriggerExit2D(Collider2D target)
	{
		if (target.gameObject.tag == "Player" && !open)
		{
			spriteRenderer.material.color = new Color(start.r, start.g, start.b, 1);
		}
	}
	public void makeInvisible()
	{
		open = true;
		spriteRenderer.material.color = new Color(start.r, start.g, start.b, 0);
	}
	void Update()
	{
	}
}
