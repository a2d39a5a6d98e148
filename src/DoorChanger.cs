/*
 * Swaps this object for closedDoor by activating closedDoor and deactivating itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DoorChanger : MonoBehaviour {
	public GameObject closedDoor;
	
	public void DeployAndDestroy () {
		closedDoor.active = true;
		this.gameObject.active = false;
	}
}
