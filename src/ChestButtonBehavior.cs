using UnityEngine;

/// <summary>
/// Holds no state or logic, and Start and Update are empty.
/// </summary>
public class ChestButtonBehavior : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	   
	}
}
