/*
 * Turns one input axis into a button state by comparing the axis reading with offValue.
 */
using UnityEngine;

[System.Serializable]
public class InputAxisState {
	public string axisName;
	public float offValue = 0;
	public bool value { get {
			float axisValue = Input.GetAxis(axisName);
			
			// Example: GreaterThan with offValue 0 is true at 0.5 and false at 0; any other
			// condition gives false.
			switch(condition) {
				case Condition.GreaterThan:
					return axisValue > offValue;
				
				case Condition.LessThan:
					return axisValue < offValue;
				default:
				return false;
			}
		}
	}
	public Buttons button;
	public Condition condition;
}
