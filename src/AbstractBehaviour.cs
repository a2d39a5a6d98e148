using UnityEngine;

/// <summary>
/// Base of the hero's movement scripts: the buttons they read, and the behaviours listed in
/// disableScripts, which ToggleScripts turns off and on.
/// </summary>
public abstract class AbstractBehaviour : MonoBehaviour {
	public Buttons[] inputButtons;
	public MonoBehaviour[] disableScripts;

	protected InputState inputState;
	protected Rigidbody2D body2d;
	protected CollisionState collisionState;

	protected virtual void Awake() {
		inputState = GetComponent<InputState>();
		body2d = GetComponent<Rigidbody2D>();
		collisionState = GetComponent<CollisionState>();
	}

	protected virtual void ToggleScripts(bool value) {
		foreach (MonoBehaviour script in disableScripts) {
			script.enabled = value;
		}
	}
}
