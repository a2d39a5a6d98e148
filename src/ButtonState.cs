/*
 * Per-button record: a pressed flag plus a hold time that starts at zero.
 */
using UnityEngine;

public class ButtonState {
	public bool value;
	public float holdTime = 0;
}
