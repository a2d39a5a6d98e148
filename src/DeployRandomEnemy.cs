/*
 * Waits two seconds, spawns one random prefab from enemyArray at this object's position, then
 * destroys this object.
 */
using UnityEngine;
using System.Collections;

public class DeployRandomEnemy : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StartCoroutine (deployRandomEnemy ());
	}
	
	IEnumerator deployRandomEnemy () {
		yield return new WaitForSeconds(2f);
		// Integer Random.Range excludes its upper bound, so the index runs from 0 to
		// enemyArray.Length - 1.
		int range = Random.Range (0, enemyArray.Length);
		Vector3 pos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
		GameObject clone = Instantiate (enemyArray[range], pos, Quaternion.identity);
		Destroy(this.gameObject);

	}
	public GameObject[] enemyArray;
}
