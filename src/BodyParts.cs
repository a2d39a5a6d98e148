using UnityEngine;

/// <summary>
/// Caches the sprite's starting color; `end` keeps the same RGB with alpha 0.
/// </summary>
public class BodyParts : MonoBehaviour {

	private SpriteRenderer spriteRenderer;
	private Color start;
	private Color end;
	private float t;

	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer> ();
		start = spriteRenderer.color;
		end = new Color (start.r, start.g, start.b, 0.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
