/*
 * Each frame, writes every configured axis state into inputState under that entry's button.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {
	public InputAxisState[] inputs;
	
	public InputState inputState;
	
	void Start () {
	}
	
	void Update () {
		foreach(InputAxisState input in inputs) {
			inputState.SetButtonValue(input.button, input.value);
		}
	}
}
