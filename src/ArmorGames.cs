/*
 * Opens a fixed web page each time the left mouse button is pressed.
 */
using UnityEngine;

public class ArmorGames : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
		Application.OpenURL("http://armor.ag/MoreGames");  
		}
	}
}
