using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Cast to int for the x scale and the sign of the speed.
/// </summary>
public enum Directions {
	Right = 1,
	Left = -1
}

/// <summary>
/// The hero's button states, filled every frame by InputManager, and the facing that the movement
/// scripts read.
/// </summary>
public class InputState : MonoBehaviour {
	public Directions direction = Directions.Right;

	private Dictionary<Buttons, ButtonState> buttonStates = new Dictionary<Buttons, ButtonState>();

	/// <summary>
	/// holdTime grows while the button stays pressed and is 0 once it is released.
	/// </summary>
	public void SetButtonValue(Buttons key, bool value) {
		if (!buttonStates.ContainsKey(key)) {
			buttonStates.Add(key, new ButtonState());
		}
		ButtonState state = buttonStates[key];
		if (state.value && value) {
			state.holdTime += Time.deltaTime;
		} else if (!value) {
			state.holdTime = 0;
		}
		state.value = value;
	}

	public bool GetButtonValue(Buttons key) {
		if (buttonStates.ContainsKey(key)) {
			return buttonStates[key].value;
		}
		return false;
	}
}
