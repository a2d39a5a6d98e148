using UnityEngine;

public class Explosion : MonoBehaviour 
{
	/// <summary>
	/// Removes the whole explosion object when OnExplode runs.
	/// </summary>
	void OnExplode(){
		Destroy (this.gameObject);
	}
}
