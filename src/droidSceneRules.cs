/*
 * Sets up the scene once, as soon as HeroVariables is found, according to firstBossDefeated. If
 * the boss is defeated, it hides the fake walls, fake routes, boss and trigger and shows the true
 * routes; otherwise it does the reverse. Objects that are not assigned are skipped.
 */
using UnityEngine;

public class droidSceneRules : MonoBehaviour {
    
    public GameObject variables = null;
    public GameObject fakeWall_1 = null;
    public GameObject fakeWall_2 = null;
    public GameObject fakeRoutes = null;
    public GameObject trueRoutes = null;
    public GameObject boss = null;
    public GameObject bossTrigger = null;
    
    /// <summary>
    /// Set by whichever branch runs first, so a later change to firstBossDefeated within this scene
    /// does not switch the layout.
    /// </summary>
    private bool called = false;
    
    void Start () {

        if(!variables){
            variables = GameObject.Find ("HeroVariables");
        }
    } 
    
    void Update () {
      
        

        // Nothing else happens until the lookup succeeds; the layout is applied on the first frame
        // variables is available.
        if(!variables){
            variables = GameObject.Find ("HeroVariables");
        }else{
            
            bool defeated = variables.GetComponent<HeroVariables>().firstBossDefeated;
         
            if (defeated && !called){
                called = true;
                
                if (fakeWall_1){
                    fakeWall_1.active = false;
                }
                
                if (fakeWall_2){
                    fakeWall_2.active = false;
                }
                
                if (fakeRoutes){
                    fakeRoutes.active = false;
                }       
                
                if (boss){
                    boss.active = false;
                }
                
                if (bossTrigger){
                    bossTrigger.active = false;
                }       
                
                if (trueRoutes){
                    trueRoutes.active = true;
                }                     
                
                
            }else if (!defeated && !called){
                // Not defeated: the walls, fake routes, boss and trigger are enabled and the true
                // routes disabled.
                called = true;
                
                if (fakeWall_1){
                    fakeWall_1.active = true;
                }
                
                if (fakeWall_2){
                    fakeWall_2.active = true;
                }
                
                if (fakeRoutes){
                    fakeRoutes.active = true;
                }       
                
                if (boss){
                    boss.active = true;
                }
                
                if (bossTrigger){
                    bossTrigger.active = true;
                }       
                
                if (trueRoutes){
                    trueRoutes.active = false;
                }      
                
            }

        }
        
    }
}
