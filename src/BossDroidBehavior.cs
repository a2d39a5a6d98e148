/*
 * Runs the first boss fight. showYourself waits 3 s, starts the battle and moves the boss to
 * initPos; 2 s later deploy starts the fight loop. While deployed, timers alternate the boss
 * between sideways travel toward minX or maxX and a dive down to attackPos height followed by a
 * climb back. Weapon hits reduce lives, and at zero FixedUpdate plays a timed run of explosions.
 * It then flags the boss beaten and destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossDroidBehavior : MonoBehaviour {
    public GameObject variables;
    public int initSpeed = 100;
    public int moveSpeed = 60;
    public GameObject player;
    public GameObject mobileInput;
    public Transform initPos;
    public Transform minX;
    public Transform maxX;
    public Transform currentX;
    public Transform attackPos;
    /// <summary>
    /// thinkTime counts toward decisionTime (2 s) before a new side is picked; attackTime counts
    /// toward attackDecisionTime (6 s) before a dive.
    /// </summary>
    private float thinkTime = 0;
    private float decisionTime = 2;
    private float attackTime = 0;
    private float attackDecisionTime = 6;
    public bool deploy = false;
    public bool initializePos = false;
    public bool makeAttack = false;
    public bool idleHeight = true;
    /// <summary>
    /// Holds "minX" or "maxX" so oppositeDest knows which side currentX points at.
    /// </summary>
    private string currentDestination;
    public int lives = 8;
    public bool dead = false;
    private Animator animator;
    public GameObject explosion;
    public int ammount = 12;
    public Transform[] explosionArray;
    protected float lastExplosionTime;
    protected float explosionDelay = 0.5f;
    public GameObject wallLeft;
    public GameObject wallRight;
    public GameObject fakeRoutes;
    public GameObject newRoutes;

    // Use this for initialization
    void Start () {
        animator = GetComponent<Animator>();

        if (!variables){
            variables = GameObject.Find("HeroVariables");
        }
    }

    void OnTriggerEnter2D(Collider2D target)
    {
        // Flashes the sprite white and plays the hit animation; the life is taken 0.1 s later in
        // exitTint.
        if (target.gameObject.tag == "Weapon" && lives > 0)
        {
            animator.SetInteger("AnimState", 1);
            StartCoroutine(exitTint());
            Color defaultColor = GetComponent<SpriteRenderer>().color;
            GetComponent<SpriteRenderer>().color = Color.white;
        }
    }

    IEnumerator exitTint(){
        yield return new WaitForSeconds(0.1f);
        if (lives > 0)
        {
            lives--;
        }
        animator.SetInteger("AnimState", 0);
    }

    public void showYourself(){
        StartCoroutine(showAfterNseconds());
    }

    private void manageDest(){
        // Random.Range(0, 2) with ints gives 0 or 1, so each side is equally likely, and the
        // current side may be chosen again.
        int range = Random.Range(0,2);
        if(range == 0){
            currentDestination = "minX";
            currentX = minX;
        }else{
            currentDestination = "maxX";
            currentX = maxX;
        }
    }

    private void oppositeDest()
    {
        if (currentDestination == "minX")
        {
            currentDestination = "maxX";
            currentX = maxX;
        }
        else
        {
            currentDestination = "minX";
            currentX = minX;
        }
        // Resetting thinkTime delays the next random pick by a full decisionTime.
        thinkTime = 0;
    }

    private void Attack()
    {
        attackTime = 0;
        makeAttack = true;
    }

    IEnumerator prepareToDeploy(){
        yield return new WaitForSeconds(2);
        deploy = true;
        GetComponent<BossVariables>().hideInterface = false;
        player.GetComponent<Walk>().holdOn = false;
        player.GetComponent<Jump>().holdOn = false;
    }

    IEnumerator toIdleHeight()
    {
        // Clearing idleHeight at once stops sideways travel; makeAttack is only cleared 2 s later.
        idleHeight = false;
        yield return new WaitForSeconds(2);
        if (makeAttack)
        {
            makeAttack = false;
        }
    }

    IEnumerator choceDestination(){
        yield return new WaitForSeconds(1);
        // One second after reaching initPos height, the attack timer restarts and sideways travel
        // resumes.
        attackTime = 0;
        idleHeight = true;
    }

    IEnumerator showAfterNseconds(){
        yield return new WaitForSeconds(3);
        variables.GetComponent<HeroVariables>().bossDroidBattle();
        if (!initializePos)
        {
            initializePos = true;
        }
    }
	
	// Update is called once per frame
	void FixedUpdate () {
        if (!variables)
        {
            variables = GameObject.Find("HeroVariables");
        }

        if(lives > 0){
            dead = false;
        }else{
            dead = true;
        }

        if (!dead)
        {
            if (!deploy)
            {
                if (initializePos)
                {
                    // The entry move targets the full initPos position, not only its height.
                    if (transform.position != initPos.position)
                    {
                        transform.position = Vector3.MoveTowards(transform.position, initPos.position, initSpeed * Time.deltaTime);
                    }
                    else
                    {
                        StartCoroutine(prepareToDeploy());
                    }
                }
            }

            if (deploy)
            {
                thinkTime += Time.deltaTime;
                attackTime += Time.deltaTime;

                if (thinkTime > decisionTime)
                {
                    thinkTime = 0;
                    manageDest();
                }

                if (attackTime > attackDecisionTime)
                {
                    // Attack also zeroes attackTime, so it fires once per 6 s window.
                    Attack();
                }

                // The travel target includes currentX's y. The else branch runs on arrival and
                // also on every step while attacking or off idle height, flipping the destination
                // each time and holding thinkTime at 0.
                if (transform.position != currentX.position && !makeAttack && idleHeight)
                {
                    transform.position = Vector3.MoveTowards(transform.position, currentX.position, moveSpeed * Time.deltaTime);
                }
                else
                {
                    oppositeDest();
                }
            
                if (makeAttack)
                {
                    // Dives at initSpeed until at or below attackPos height. After that, a new
                    // toIdleHeight starts on each step there until makeAttack clears.
                    if (transform.position.y > attackPos.position.y)
                    {
                        transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, attackPos.position.y, transform.position.z), initSpeed * Time.deltaTime);
                    }
                    else
                    {
                        StartCoroutine(toIdleHeight());
                    }
                }
                else
                {
                    if (!idleHeight)
                    {
                        // Climbs back at the slower moveSpeed until reaching initPos height.
                        if (transform.position.y < initPos.position.y)
                        {
                            transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, initPos.position.y, transform.position.z), moveSpeed * Time.deltaTime);
                        }
                        else
                        {
                            StartCoroutine(choceDestination());
                        }
                    }
                }
            }
        }else{
            if (ammount>0)
            {
                if (Time.time > lastExplosionTime + explosionDelay)
                {
                    lastExplosionTime = Time.time;
                    ammount--;
                    int pos = Random.Range(0, explosionArray.Length);
                    // Each explosion goes to a random explosionArray point with z at 0; with 12
                    // explosions 0.5 s apart the sequence takes about 6 s.
                    Vector3 expPos = new Vector3(explosionArray[pos].transform.position.x, explosionArray[pos].transform.position.y);
                    GameObject exp = Instantiate(explosion, expPos, Quaternion.identity);
                    GetComponent<BossVariables>().hideInterface = true;
                    player.GetComponent<Walk>().holdOn = true;
                    player.GetComponent<Jump>().holdOn = true;

                    if (variables)
                    {
                        variables.GetComponent<HeroVariables>().soundDamage();
                    }
                }
            }
            else
            {
                if (variables)
                {
                    variables.GetComponent<HeroVariables>().soundDeath();
                }

                Vector3 bossPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                GameObject.Find("HeroVariables").GetComponent<HeroVariables>().firstBossDefeated = true;
                // Destroy takes effect at the end of the frame, so the final explosion, interface
                // reset and player release below still run.
                Destroy(this.gameObject);
                GameObject exp = Instantiate(explosion, bossPos, Quaternion.identity);
                GetComponent<BossVariables>().hideInterface = false;
                player.GetComponent<Walk>().holdOn = false;
                player.GetComponent<Jump>().holdOn = false;
            }
        }
    }
}
