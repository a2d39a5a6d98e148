/*
 * Calls Destroy on its GameObject when this component is destroyed.
 */
using UnityEngine;

public class DustEffect : MonoBehaviour {
	void OnDestroy(){
		Destroy (this.gameObject);
	}
}
