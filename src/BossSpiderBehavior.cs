/*
 * Runs a boss that waits behind locked doors, patrols between two points, periodically dives to
 * attack, then retreats to summon enemies and comes back. Start freezes the player, and beginFight
 * closes the doors and, through revealHimself, lets Update move the boss to its idle spot. From
 * there prepareToDeploy hands control to the patrol. The flags reveal, deploy, makeAttack and
 * hidePosition select patrol, attack or hide, and goToIdle resets them so the cycle repeats from
 * the reveal. Weapon hits drain lives, and at zero a timed explosion sequence runs before the
 * doors reopen and the boss is destroyed.
 */
using UnityEngine;
using System.Collections;

public class BossSpiderBehavior : MonoBehaviour {

    public GameObject variables = null;
    public GameObject player = null;
    public GameObject mobileInput = null;
    public GameObject door1 = null;
    public GameObject door2 = null;
    public GameObject lockedDoor1 = null;
    public GameObject lockedDoor2 = null;

    /// <summary>
    /// Cleared by prepareToDeploy and set by deploySummons, so enemies are spawned at most once per
    /// cycle.
    /// </summary>
    private bool summoned = false;
    
    private Animator animator = null;

    public bool dead = false;

    /// <summary>
    /// Units per second for the entrance, the attack dive and the climb; moveSpeed drives the
    /// patrol and the sideways move to hiddenPos.
    /// </summary>
    public int initSpeed = 100;
    public int moveSpeed = 60;
    
    public Transform idlePosition = null;
    
    private bool reveal = false;
    private bool deploy = false;
    private bool makeAttack = false;
    private bool hidePosition = false;

    private bool doorsOpen = false;
    
    public Transform minX = null;
    public Transform maxX = null;
    /// <summary>
    /// Current patrol target; the code sets it only to minX or maxX, so both must be assigned.
    /// </summary>
    public Transform currentX = null;
    public Transform attackPos = null;
    public Transform hiddenPos = null;
    
    /// <summary>
    /// Seconds since the last patrol decision; past decisionTime (1 s) a new random side is picked.
    /// </summary>
    private float thinkTime = 0.0f;
    /// <summary>
    /// Seconds toward the next attack; past attackDecisionTime (8 s) one starts, and Attack resets
    /// it so it fires once per period.
    /// </summary>
    private float attackTime = 0.0f;
    
    /// <summary>
    /// Holds "minX" or "maxX" so oppositeDest can swap; from the empty start the first swap picks
    /// minX.
    /// </summary>
    private string currentDestination = "";
    /// <summary>
    /// Chooses the hit animation state, 1 or 2; any other value leaves the animator state unchanged
    /// on a hit.
    /// </summary>
    private int currentFrame = 1;

    public AudioSource audio = null;
    public AudioClip close = null;
    public AudioClip damage = null;
    
    public GameObject randEnemy = null;

    public Transform[] enemyPosArray;

    private float decisionTime = 1.0f;
    private float attackDecisionTime = 8.0f;
    /// <summary>
    /// Each weapon contact removes one, so 16 hits start the death sequence.
    /// </summary>
    private int lives = 16;
    public bool hideInterface = true;
    
    public GameObject explosion = null;
    public Transform[] explosionArray;    

    protected float lastExplosionTime;
    /// <summary>
    /// Death explosions, one per explosionDelay (0.5 s), so 12 take about 6 s.
    /// </summary>
    public int ammount = 12;
    protected float explosionDelay = 0.5f;

    void Start () {
        animator = GetComponent<Animator>();

        if(!variables){
            variables = GameObject.Find ("HeroVariables");
        }
        
        // The player stays frozen until prepareToDeploy releases it.
        holdPlayer();
    }
    
    /// <summary>
    /// Plays only when HeroVariables reports effects as active; needs variables found and audio
    /// assigned.
    /// </summary>
    void closeDoorsAudio(){
        bool tempfx = variables.GetComponent<HeroVariables>().fxActive;
        
        if(tempfx){
            audio.clip = close;
            audio.Play();
        }
    }
    
    void damageAudio(){
        bool tempfx = variables.GetComponent<HeroVariables>().fxActive;
        
        if(tempfx){
            audio.clip = damage;
            audio.Play();
        }
    }    
    
    /// <summary>
    /// Nothing moves until this is called, since reveal is first raised only through closeDoors.
    /// </summary>
    public void beginFight(){
        StartCoroutine(closeDoors());
    }
    
    void holdPlayer(){
        player.GetComponent<Walk>().holdOn = true;
        player.GetComponent<Jump>().holdOn = true;
    }
    
    /// <summary>
    /// After 2 s swaps the open doors for the locked ones, plays the closing sound and starts the 2
    /// s reveal delay.
    /// </summary>
    IEnumerator closeDoors(){
        yield return new WaitForSeconds(2);
        door1.active = false;
        door2.active = false;
        lockedDoor1.active = true;
        lockedDoor2.active = true;
        closeDoorsAudio();
        StartCoroutine(revealHimself());
    }
    
    /// <summary>
    /// doorsOpen makes this run once; it reverses closeDoors and destroys the boss object.
    /// </summary>
    void openDoors(){
        if (!doorsOpen){
            doorsOpen = true;
            door1.active = true;
            door2.active = true;
            lockedDoor1.active = false;
            lockedDoor2.active = false;
            
            Destroy (gameObject);
        }

    }
    
    
    IEnumerator revealHimself(){
        yield return new WaitForSeconds(2);
        reveal = true;
    }
    
    /// <summary>
    /// After a 2 s pause at the idle spot, allows a new summon, starts the patrol, shows the
    /// interface and lets the player move.
    /// </summary>
    IEnumerator prepareToDeploy() {
        yield return new WaitForSeconds(2);
        summoned = false;
        deploy = true;
        hideInterface = false;
        player.GetComponent<Walk>().holdOn = false;
        player.GetComponent<Jump>().holdOn = false;
    }
    
    void oppositeDest(){
        
        if (currentDestination == "minX"){
            currentDestination = "maxX";
            currentX = maxX;
        }else{
            currentDestination = "minX";
            currentX = minX;
        }
        
        thinkTime = 0.0f;
    }
    
    /// <summary>
    /// Random.Range(0,2) yields 0 or 1, so each side is equally likely and the current side may be
    /// picked again.
    /// </summary>
    void manageDest(){
        int rand = Random.Range(0,2);
        
        if (rand == 0){
            currentDestination = "minX";
            currentX = minX;
        }else{
            currentDestination = "maxX";
            currentX = maxX;
        }
        
        
    }

    void Attack(){
        attackTime = 0.0f;
        makeAttack = true;
    }

    /// <summary>
    /// Keeps the boss at attack height for 2 s, then switches from attack to hide.
    /// </summary>
    IEnumerator hidePos() {
        yield return new WaitForSeconds(2);
        makeAttack = false;
        hidePosition = true;
    }

    /// <summary>
    /// Summons before the wait, then clears every phase flag and timer so the reveal branch takes
    /// the boss back to idlePosition after revealHimself's delay.
    /// </summary>
    IEnumerator goToIdle() {
        deploySummons();
        yield return new WaitForSeconds(1);
        hidePosition = false;
        makeAttack = false;
        deploy = false;
        reveal = false;
        thinkTime = 0.0f;
        attackTime = 0.0f;

        StartCoroutine(revealHimself());
    }    

    void deploySummons(){
        
        if (!summoned){
            // The integer range excludes 8, so 4 to 7 enemies spawn, at random points that may
            // repeat.
            int range = Random.Range (4, 8);
            
            for (int i = 0; i < range; i++){
            
                int current = Random.Range(0, enemyPosArray.Length);
                var generatedPos = new Vector3(enemyPosArray[current].transform.position.x, enemyPosArray[current].transform.position.y, enemyPosArray[current].transform.position.z);

                GameObject instance = Instantiate(randEnemy, generatedPos, Quaternion.identity);
                
            }
            summoned = true;
            
        }

            
    }

    

    /// <summary>
    /// While alive, a "Weapon" collider sets the hit state; exitTint removes the life and resets
    /// the state 0.1 s later.
    /// </summary>
    void OnTriggerEnter2D(Collider2D target) {
        if (target.gameObject.tag == "Weapon" && lives > 0) {
            if (currentFrame == 1){
                animator.SetInteger("AnimState", 1);                
            }else if (currentFrame == 2){
                animator.SetInteger("AnimState", 2);
            }
            StartCoroutine(exitTint());
        }
    }
    
    IEnumerator exitTint() {
        yield return new WaitForSeconds(0.1f);
        if (lives > 0) {
            lives--;
        }
        animator.SetInteger("AnimState", 0);		
    }
    
    /// <summary>
    /// Runs every frame with Time.deltaTime, so the speeds are in units per second.
    /// </summary>
    void Update () {
        
        if(!variables){
            variables = GameObject.Find ("HeroVariables");
        }
        
        if(lives > 0){
            dead = false;
        }else{
            dead = true;
        }

        if (!dead){

            // Entrance: moves fully to idlePosition, then hands over through prepareToDeploy.
            if (reveal && !deploy){
                
                if (transform.position != idlePosition.position){

                    transform.position = Vector3.MoveTowards(transform.position, idlePosition.position, initSpeed * Time.deltaTime);   

                } else {
                    
                    StartCoroutine(prepareToDeploy());

                    

                }
                
                
            }
            
            if (deploy){

                if (!currentX){
                    int rand = Random.Range(0,2);
                    
                    if (rand == 0){
                        currentX = minX;
                    }else{
                        currentX = maxX;
                    }

                }

                
                // Both timers run throughout the deploy phase; while hiding, the attack timer is
                // held at zero so no attack starts before goToIdle.
                thinkTime += Time.deltaTime;
                attackTime += Time.deltaTime;

                if (hidePosition){
                    attackTime = 0.0f;
                }
                

                if (thinkTime > decisionTime){
                    thinkTime = 0.0f;
                    manageDest();
                }

                if (attackTime > attackDecisionTime){
                    Attack();
                }
                
                // The patrol moves only when neither attacking nor hiding; on arrival, and on
                // every frame of an attack or hide, oppositeDest swaps the target and resets
                // thinkTime, which also keeps the one-second decision from firing during those
                // phases.
                if (transform.position != currentX.position && !makeAttack && !hidePosition){
                    transform.position = Vector3.MoveTowards(transform.position, currentX.position, moveSpeed * Time.deltaTime);
                }else{
                    oppositeDest();
                }

                if (makeAttack && !hidePosition){

                    // The dive goes straight down at initSpeed, keeping x, until the boss is at or
                    // below attackPos height.
                    if (transform.position.y > attackPos.position.y){
                        transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, attackPos.position.y, transform.position.z), initSpeed * Time.deltaTime);
                    }else{
                       StartCoroutine(hidePos());
                    }

                }


                if (!makeAttack && hidePosition){
                    
                    // Climbs to hiddenPos height first, then slides sideways to its x; goToIdle
                    // starts only when both match.
                    if (transform.position.y < hiddenPos.position.y){
                        transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, hiddenPos.position.y, transform.position.z), initSpeed * Time.deltaTime);
                    }else{
                        if (transform.position.x != hiddenPos.position.x){
                            transform.position = Vector3.MoveTowards(transform.position, new Vector3(hiddenPos.position.x, transform.position.y, transform.position.z), moveSpeed * Time.deltaTime);
                        }else{
                            StartCoroutine(goToIdle());
                        }   
                    }

                }
      

                
            }
            
        }
        
        // While dead, every frame hides the interface and freezes the player, so the fight cannot
        // go on during the explosions.
        if (dead){
            
            hideInterface = true;
            
            player.GetComponent<Walk>().holdOn = true;
            player.GetComponent<Jump>().holdOn = true;
            holdPlayer();
            
            if (ammount > 0){
                if (Time.time > lastExplosionTime + explosionDelay){
                
                    lastExplosionTime = Time.time;      
                    
                    ammount--;
                    
                    int current = Random.Range(0, explosionArray.Length);
                    // z is 0 because of the two-argument Vector3 constructor.
                    var generatedPos = new Vector3(explosionArray[current].transform.position.x, explosionArray[current].transform.position.y);
                    
                    GameObject instance = Instantiate (explosion, generatedPos, Quaternion.identity);            
                
                    damageAudio();
                    
                }
                    
            }else{
                hideInterface = true;
                
                player.GetComponent<Walk>().holdOn = true;
                player.GetComponent<Jump>().holdOn = true;    
                holdPlayer();
                
                if(variables){
                    // The variables check only gates the call; the sound comes from the GameSounds
                    // on "Main Camera".
                    GameObject.Find ("Main Camera").GetComponent<GameSounds>().bossDefeated();
                } 
                
                
                var generatedPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                
                // Records the win on HeroVariables, found by name; droidSceneRules reads this
                // flag.
                GameObject.Find("HeroVariables").GetComponent<HeroVariables>().firstBossDefeated = true;          
                
                GameObject endingexplosion = Instantiate (explosion, generatedPos, Quaternion.identity);
                
                // Comes last because openDoors destroys the boss.
                openDoors();
            }
            
        }

    }

}
