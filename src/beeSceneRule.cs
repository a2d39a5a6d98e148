/*
 * Once HeroVariables reports the second boss defeated, deactivates the assigned boss and trigger
 * so the fight does not start again in this scene.
 */
using UnityEngine;

public class beeSceneRule : MonoBehaviour {
    public GameObject variables = null;
    public GameObject boss = null;
    public GameObject bossTrigger = null;
    
    /// <summary>
    /// Makes the deactivation happen a single time; while the boss is undefeated it stays false and
    /// the check repeats every frame.
    /// </summary>
    private bool called = false;
    
    void Start () {
        if(!variables){
            variables = GameObject.Find ("HeroVariables");
        }
	} 
	
	void Update () {
		
        if(!variables){
            variables = GameObject.Find ("HeroVariables");
        }else{
            
            bool defeated = variables.GetComponent<HeroVariables>().secondBossDefeated;
            
            if (defeated && !called){
                called = true;
                
                if (boss){
                    boss.active = false;
                }
                
                if (bossTrigger){
                    bossTrigger.active = false;
                }                   
            }

        }
        
	}
}
