/*
 * When this component is destroyed, it also asks for its game object to be destroyed.
 */
using UnityEngine;

public class Destroy : MonoBehaviour {

	void OnDestroy(){
		Destroy(this.gameObject);
	}
}
