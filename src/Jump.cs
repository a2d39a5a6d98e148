using UnityEngine;

/// <summary>
/// Jumps on the Jump button while standing, and once more in the air once double jump is owned.
/// Nothing happens while holdOn is set.
/// </summary>
public class Jump : AbstractBehaviour {
	public float jumpSpeed = 200f;
	public bool holdOn;
	public bool mobileJump;
	public GameObject variables;
	private bool doubleJumped;

	void Start() {
		variables = GameObject.Find("HeroVariables");
	}

	void Update() {
		if (!variables) {
			variables = GameObject.Find("HeroVariables");
		}

		// The touch button counts once, like a key press.
		bool pressed = Input.GetButtonDown("Jump") || mobileJump;
		mobileJump = false;

		if (collisionState.standing) {
			doubleJumped = false;
		}

		if (pressed && !holdOn) {
			if (collisionState.standing) {
				OnJump();
			} else if (!doubleJumped && GetComponent<HeroAbilityes>().doubleJump) {
				doubleJumped = true;
				OnJump();
			}
		}
	}

	void OnJump() {
		body2d.velocity = new Vector2(body2d.velocity.x, jumpSpeed);
		variables.GetComponent<HeroVariables>().soundJump();
	}
}
