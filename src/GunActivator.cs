using UnityEngine;

/// <summary>
/// Shows the gun object only while HeroVariables reports the knife unlocked.
/// </summary>
public class GunActivator : MonoBehaviour {

	public GameObject gun;
	private GameObject variables;

	// Use this for initialization
	void Start () {
		variables = GameObject.Find("HeroVariables");
	}
	
	// Update is called once per frame
	void Update () {

		// Retries the lookup until HeroVariables exists; the gun keeps its state until then.
		if (!variables) {
			variables = GameObject.Find("HeroVariables");
		} else {
			bool hasGun = variables.GetComponent<HeroVariables>().knifeShoot;
			
			if (hasGun) {
				gun.active = true;
			} else {
				gun.active = false;
			}
		}


	
	}
}
