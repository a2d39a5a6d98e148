/*
 * Drives a boss through a fixed movement loop, takes hits from weapon triggers and plays a timed
 * death sequence that ends the level. Start schedules the entrance. FixedUpdate then moves the
 * boss toward one waypoint at a time. Each arrival clears the current phase flag and starts a
 * coroutine that raises the next one after a delay. The phases run entrance, attack_1, attack_2,
 * attack_3, hide_pos with summons, back to attack_3, attack_4, initPos, and then repeat from
 * attack_1, until lives reach zero and the death branch takes over.
 */
using UnityEngine;
using System.Collections;

public class BossMutantBehavior : MonoBehaviour {

    /// <summary>
    /// Looked up by the name "HeroVariables" when not assigned, both in Start and on every physics
    /// step; it provides the sound calls and the defeat flags.
    /// </summary>
    public GameObject variables = null;

    /// <summary>
    /// Recomputed from lives on every physics step, so setting it directly has no lasting effect.
    /// </summary>
    public bool dead = false;

    /// <summary>
    /// Phase flags for the attack loop; each is raised by its prepare coroutine and cleared when
    /// the boss reaches that phase's waypoint, which starts the coroutine for the next phase.
    /// </summary>
    private bool attackFirst = false;
    private bool attackSecond = false;
    private bool attackThird = false;
    private bool attackFourth = false;
    private bool hideMe = false;
    private bool revealMe = false;
    private bool toInitPos = false;

    /// <summary>
    /// Stays false until the entrance move reaches initPos; before then only the entrance branch
    /// runs, and after it only the attack loop does.
    /// </summary>
    public bool deploy = false;
    public GameObject player = null;
    /// <summary>
    /// Prefab spawned at points from enemyPosArray while the boss sits at hide_pos.
    /// </summary>
    public GameObject randEnemy = null;

    public Transform initPos = null;
    public Transform attack_1 = null;
    public Transform attack_2 = null;
    public Transform attack_3 = null;
    public Transform hide_pos = null;
    public Transform attack_4 = null;

    /// <summary>
    /// Must hold at least one point by the time the hide phase ends, since deploySummons takes a
    /// random index into it.
    /// </summary>
    public Transform[] enemyPosArray;
    
    /// <summary>
    /// Set true by showAfterNseconds three seconds after showYourself; it gates the entrance move.
    /// </summary>
    public bool initializePos = false;
    private Animator animator = null;

    
    public GameObject explosion = null;
    public Transform[] explosionArray;    

    /// <summary>
    /// Time.time of the last death explosion; because it starts at zero, the first explosion fires
    /// on the first dead step.
    /// </summary>
    protected float lastExplosionTime;

    /// <summary>
    /// Units per second; inside FixedUpdate Time.deltaTime equals the fixed step, so with a 0.02 s
    /// step the entrance covers 160 × 0.02 = 3.2 units per step and each attack move covers 2
    /// units.
    /// </summary>
    private int initSpeed = 160;
    private int moveSpeed = 100;
    /// <summary>
    /// Each weapon contact removes one, so 22 hits start the death sequence.
    /// </summary>
    public int lives = 22;

    public bool hideYourself = true;

    /// <summary>
    /// Number of death explosions; at one per explosionDelay of 0.5 s, 12 explosions take about 6
    /// seconds before the boss is removed.
    /// </summary>
    public int ammount = 12;
    protected float explosionDelay = 0.5f;

    void Start () {
        animator = GetComponent<Animator>();
        
        if(!variables){
            variables = GameObject.Find ("HeroVariables");
        }
        
        // Starts the three-second entrance delay; the bossDroidBattle call that follows needs
        // variables to have been found.
        showYourself();
        variables.GetComponent<HeroVariables>().bossDroidBattle();

    }
    
    /// <summary>
    /// Only a "Weapon"-tagged collider counts, and only while alive; hit state 1 is set now and
    /// undone by exitTint.
    /// </summary>
    void OnTriggerEnter2D(Collider2D target) {
        if (target.gameObject.tag == "Weapon" && lives > 0) {
            animator.SetInteger("AnimState", 1);
            StartCoroutine(exitTint());
        }
    }
    
    /// <summary>
    /// After 0.1 s removes one life and returns the animator to state 0; the recheck keeps
    /// overlapping hits from taking lives below zero.
    /// </summary>
    IEnumerator exitTint() {
        yield return new WaitForSeconds(0.1f);
        if (lives > 0) {
            lives--;
        }
        animator.SetInteger("AnimState", 0);		
    }
    
    public void showYourself(){
        StartCoroutine(showAfterNseconds());
    }
    
    IEnumerator showAfterNseconds() {
        yield return new WaitForSeconds(3);
        // The guard means repeated showYourself calls start the entrance only once.
        if(!initializePos){
            initializePos = true;
            hideYourself = false;
        }
    }    
    
    /// <summary>
    /// Each prepare coroutine waits and then raises the next phase flag; the 2 s ones give a pause
    /// at the waypoint, the 0 s ones move on almost at once.
    /// </summary>
    IEnumerator prepareToFirstAttack() {
        yield return new WaitForSeconds(2);
        attackFirst = true;
    }
    
    IEnumerator prepareToSecondAttack() {
        yield return new WaitForSeconds(2);
        attackSecond = true;
    }
    
    IEnumerator prepareToThirdAttack() {
        yield return new WaitForSeconds(2);
        attackThird = true;
    }

    IEnumerator prepareToHide() {
        yield return new WaitForSeconds(0);
        hideMe = true;
    }

    /// <summary>
    /// Spawns one or two enemies, waits five seconds while the boss stays at hide_pos, then starts
    /// the return to attack_3.
    /// </summary>
    IEnumerator deploySummons() {

        
        // Random.Range with int arguments excludes the upper bound, so range is 1 or 2.
        int range = Random.Range (1, 3);
        
        for (int i = 0; i < range; i++){
        
            // Points may repeat, so both enemies can appear at the same spot.
            int current = Random.Range(0, enemyPosArray.Length);
            var generatedPos = new Vector3(enemyPosArray[current].transform.position.x, enemyPosArray[current].transform.position.y, enemyPosArray[current].transform.position.z);

            GameObject instance = Instantiate(randEnemy, generatedPos, Quaternion.identity);

        }
        
        yield return new WaitForSeconds(5);
        revealMe = true;
    }

    IEnumerator prepareToFourthAttack() {
        yield return new WaitForSeconds(0);
        attackFourth = true;
    }

    IEnumerator prepareToInit() {
        yield return new WaitForSeconds(0);
        toInitPos = true;
    }


    /// <summary>
    /// Runs on the physics step, so all movement uses the fixed step as Time.deltaTime.
    /// </summary>
    void FixedUpdate() {

        if(!variables){
            variables = GameObject.Find ("HeroVariables");
        }

        if(lives > 0){
            dead = false;
        }else{
            dead = true;
        }
        
            
        if (!dead && player){

            // Flips horizontally by scale x: 1 when the boss is right of the player, -1 otherwise.
            if (transform.position.x > player.transform.position.x)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }        

            if (!deploy){
                
                 if (initializePos){
                    
                    // Only y is compared and only y changes here, so the boss moves straight to
                    // initPos height and keeps its x.
                    if (transform.position.y != initPos.position.y){
                        
                        var targetPos = new Vector3(transform.position.x, initPos.position.y, transform.position.z);
                        transform.position = Vector3.MoveTowards(transform.position, targetPos, initSpeed * Time.deltaTime);   
                    } else {
                        // Arrival ends the entrance: player movement is released, the boss
                        // interface is shown and the attack loop begins two seconds later.
                        deploy = true;
                        player.GetComponent<Walk>().holdOn = false;
                        player.GetComponent<Jump>().holdOn = false;
                        GetComponent<BossVariables>().hideInterface =  false;
                        StartCoroutine(prepareToFirstAttack());
                    }
                    
                    
                 }
                
            } else {

                // Each phase moves in x and y together but checks arrival on one axis; MoveTowards
                // lands exactly on the target once it is within one step, so the equality does end
                // the phase, and if the checked axis already matches, the phase ends without
                // moving.
                if (attackFirst){
                    
                    if (transform.position.x != attack_1.position.x){
                        
                        var targetPos = new Vector3(attack_1.position.x, attack_1.position.y, transform.position.z);
                        transform.position = Vector3.MoveTowards(transform.position, targetPos, moveSpeed * Time.deltaTime);   
                    } else {
                        attackFirst = false;
                        StartCoroutine(prepareToSecondAttack());
                    }
                    
                    
                }            
                
                if (attackSecond){
                    
                    if (transform.position.y != attack_2.position.y){
                        
                        var targetPos = new Vector3(attack_2.position.x, attack_2.position.y, transform.position.z);
                        transform.position = Vector3.MoveTowards(transform.position, targetPos, moveSpeed * Time.deltaTime);   
                    } else {
                        attackSecond = false;
                        StartCoroutine(prepareToThirdAttack());
                    }
                    
                    
                }                 

                if (attackThird){
                    
                    if (transform.position.x != attack_3.position.x){
                        
                        var targetPos = new Vector3(attack_3.position.x, attack_3.position.y, transform.position.z);
                        transform.position = Vector3.MoveTowards(transform.position, targetPos, moveSpeed * Time.deltaTime);   
                    } else {
                        attackThird = false;
                        StartCoroutine(prepareToHide());
                    }
                    
                    
                }    
                
                
                // Reaching hide_pos height starts the summons; deploySummons raises revealMe after
                // its 5 s wait.
                if (hideMe){
                    
                    if (transform.position.y != hide_pos.position.y){
                        
                        var targetPos = new Vector3(hide_pos.position.x, hide_pos.position.y, transform.position.z);
                        transform.position = Vector3.MoveTowards(transform.position, targetPos, moveSpeed * Time.deltaTime);   
                    } else {
                        hideMe = false;
                        StartCoroutine(deploySummons());
                    }
                    
                    
                }

                
                // Returns to attack_3 rather than a new point, checking y as the hide move did.
                if (revealMe){
                    
                    if (transform.position.y != attack_3.position.y){
                        
                        var targetPos = new Vector3(attack_3.position.x, attack_3.position.y, transform.position.z);
                        transform.position = Vector3.MoveTowards(transform.position, targetPos, moveSpeed * Time.deltaTime);   
                    } else {
                        revealMe = false;
                        StartCoroutine(prepareToFourthAttack());
                    }
                    
                    
                }   




                if (attackFourth){
                    
                    if (transform.position.x != attack_4.position.x){
                        
                        var targetPos = new Vector3(attack_4.position.x, attack_4.position.y, transform.position.z);
                        transform.position = Vector3.MoveTowards(transform.position, targetPos, moveSpeed * Time.deltaTime);   
                    } else {
                        attackFourth = false;
                        StartCoroutine(prepareToInit());
                    }
                    
                    
                }   


                // Back at initPos the loop restarts through prepareToFirstAttack, so the phases
                // cycle until lives run out.
                if (toInitPos){
                    
                    if (transform.position.y != initPos.position.y){
                        
                        var targetPos = new Vector3(initPos.position.x, initPos.position.y, transform.position.z);
                        transform.position = Vector3.MoveTowards(transform.position, targetPos, moveSpeed * Time.deltaTime);   
                    } else {
                        toInitPos = false;
                        StartCoroutine(prepareToFirstAttack());
                    }
                    
                    
                }                                 
                                
                
            }
            
        } 
        
        /*DEAD*/
        
        if (dead){
            
                
            // One explosion per explosionDelay until ammount runs out; each also hides the
            // interface, freezes player movement and plays the damage sound.
            if (ammount > 0){
                
                if (Time.time > lastExplosionTime + explosionDelay){
                
                    lastExplosionTime = Time.time;      
                    
                    ammount--;
                    
                    int current = Random.Range(0, explosionArray.Length);
                    // The two-argument Vector3 constructor sets z to 0.
                    var generatedPos = new Vector3(explosionArray[current].transform.position.x, explosionArray[current].transform.position.y);
                    
                    GameObject instance = Instantiate (explosion, generatedPos, Quaternion.identity);            
                
                    GetComponent<BossVariables>().hideInterface =  true;
                   
                    player.GetComponent<Walk>().holdOn = true;
                    player.GetComponent<Jump>().holdOn = true;

                    if(variables){
                        variables.GetComponent<HeroVariables>().soundDamage();
                    }                                    

                }
                    
            }else{
               
                if(variables){
                    variables.GetComponent<HeroVariables>().soundDeath();
                }             

                // Position is captured before Destroy so the final explosion spawns where the boss
                // was.
                var generatedPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);

              
                // Looked up again by name rather than through variables.
                GameObject.Find("HeroVariables").GetComponent<HeroVariables>().thirdBossDefeated = true;
                
                // Destroy takes effect at the end of the frame, so the remaining lines still run;
                // disabling stops further physics steps of this frame from running them again.
                Destroy (gameObject);
                enabled = false;
                
                GameObject endingexplosion = Instantiate (explosion, generatedPos, Quaternion.identity);
                
                // If no "FadeCanvas" is found, no scene change is started here.
                GameObject initFading = GameObject.Find ("FadeCanvas");
                
                if(initFading){                
                    initFading.GetComponent<Fading>().nextLevelName = "scene_fin";
                    initFading.GetComponent<Fading>().FadeIn();
                }                
            }
            
            
        }

    }


}
