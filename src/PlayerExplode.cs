/*
 * Handles player damage and death. Touching anything tagged Deadly, by trigger or by collision,
 * calls HeroVariables.decreaseLives and sets sideJump, so the next FixedUpdate throws the player
 * backward. toggleCooldown starts a one-second window in which the sprite is drawn at half alpha.
 * OnExplode adds one to deathCount in PlayerPrefs and replaces the player with totalParts flung
 * copies of playerParts.
 */
using UnityEngine;

public class PlayerExplode : MonoBehaviour 
{
	private SpriteRenderer spriteRenderer;
	private Color start;
	private bool damageCooldown = false;
	protected float lastDamageTime;
	protected float cooldownDelay = 1.0f;
	public BodyParts playerParts;
	public int totalParts = 8;
	public Rigidbody2D body2d;
	public float direction;
	public bool sideJump;
	public Vector2 jumpVelocity = new Vector2 (50, 200);
	public GameObject variables;

	void Awake () {
		body2d = GetComponent<Rigidbody2D> ();
		variables = GameObject.Find ("HeroVariables");
		spriteRenderer = GetComponent<SpriteRenderer> ();
		start = spriteRenderer.color;
	}

	void FixedUpdate() {
		if (sideJump == true) {
			direction = transform.localScale.x;
			sideJump = false;
			// With jumpVelocity (50, 200), an x scale of 1 gives velocity (-50, 200) and a scale
			// of -1 gives (50, 200), which pushes the player away from the way it faces.
			body2d.velocity = new Vector2(jumpVelocity.x * direction * -1.0f, jumpVelocity.y);
		}
		if(damageCooldown){
			spriteRenderer.material.color = new Color (start.r, start.g, start.b, 0.5f);
		}else{
			spriteRenderer.material.color = new Color(start.r, start.g, start.b, 1f);
		}
		// The cooldown ends once Time.time passes lastDamageTime + 1, and the full-alpha colour
		// above is applied on the next step.
		if(Time.time > lastDamageTime + cooldownDelay){
			damageCooldown = false;
		}
	}

	public void toggleCooldown () {
		lastDamageTime = Time.time;
		damageCooldown = true;
	}

	void OnTriggerEnter2D(Collider2D target){
		if (target.gameObject.tag == "Deadly") {
			sideJump = true;
			variables.GetComponent<HeroVariables>().decreaseLives();
		}
	}

	void OnCollisionEnter2D(Collision2D target){
		if (target.gameObject.tag == "Deadly") {
			sideJump = true;
			variables.GetComponent<HeroVariables>().decreaseLives();
		}
	}
	public void OnExplode()
	{
		int deathCount = PlayerPrefs.GetInt("deathCount");
		deathCount++;
		PlayerPrefs.SetInt("deathCount", deathCount);
		Destroy(this.gameObject);
		Transform tr = transform;
		
		for(var i = 0; i< totalParts; i++)
		{
			var offset = tr.TransformPoint(0,-100, 0);
			
			var item = Instantiate(playerParts, tr.position, Quaternion.identity);
			item.GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(-300,800));
			item.GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(600, 5000));
		}
	}
}
