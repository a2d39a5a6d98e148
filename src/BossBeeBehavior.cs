/*
 * Runs a second boss through a repeating cycle driven by flags shared between FixedUpdate and
 * coroutines. showYourself waits 3 s, starts the battle and lets the boss rise to initPos height.
 * prepareToDeploy then sets deploy, so the boss drops to hidePos height. choiceDestination picks
 * an attack point, and the boss slides there along x. deploySummons spawns enemies, resets every
 * flag and starts showAfterNseconds again. Weapon hits count lives down, and at zero a timed
 * explosion sequence replaces the cycle until the object is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossBeeBehavior : MonoBehaviour {
    public GameObject variables;
    public bool deploy = false;
    public int initSpeed = 100;
    public int moveSpeed = 60;
    public GameObject player;
    public Transform initPos;
    public Transform hidePos;
    public bool initializePos = false;
    public bool hideYourself = true;
    public Vector3 choicenAttackPos = new Vector3(0, 0, 0);
    private bool attackPos = false;
    private bool summoned = false;
    /// <summary>
    /// Counts weapon hits down from 16; once it reaches 0, FixedUpdate switches to the death
    /// sequence.
    /// </summary>
    public int lives = 16;
    public Transform[] attackPosArray;
    public GameObject randEnemy;
    public Transform[] enemyPosArray;
    public bool dead = false;
    private Animator animator;
    public GameObject explosion;
    /// <summary>
    /// Number of death explosions still to spawn, one per explosionDelay; with 12 and 0.5 s the
    /// sequence takes about 6 s. This is a separate variable from the local of the same name in
    /// deploySummons.
    /// </summary>
    public int ammount = 12;
    public Transform[] explosionArray;
    protected float lastExplosionTime;
    protected float explosionDelay = 0.5f;

    // Use this for initialization
    void Start () {
        animator = GetComponent<Animator>();

        if (!variables)
        {
            variables = GameObject.Find("HeroVariables");
        }
    }

    void OnTriggerEnter2D(Collider2D target)
    {
        // Any collider tagged Weapon counts as a hit while lives remain; the life itself is taken
        // later in exitTint.
        if (target.gameObject.tag == "Weapon" && lives > 0)
        {
            animator.SetInteger("AnimState", 1);
            StartCoroutine(exitTint());
        }
    }

    IEnumerator exitTint(){
        yield return new WaitForSeconds(0.1f);
        // The life is removed 0.1 s after the hit, so several hits inside that window each take
        // one. The check keeps lives from dropping below 0.
        if (lives > 0)
        {
            lives--;
        }
        animator.SetInteger("AnimState", 0);
    }

    public void showYourself(){
        StartCoroutine(showAfterNseconds());
    }

    IEnumerator showAfterNseconds()
    {
        yield return new WaitForSeconds(3);
        variables.GetComponent<HeroVariables>().bossBeeBattle();
        if (!initializePos)
        {
            initializePos = true;
            hideYourself = false;
        }
    }

    IEnumerator prepareToDeploy(){
        yield return new WaitForSeconds(2);
        deploy = true;

        // Only the first pass after showAfterNseconds enters here, because hideYourself is set
        // back to true; it shows the boss interface and releases the player's Walk and Jump.
        if (!hideYourself)
        {
            hideYourself = true;
            GetComponent<BossVariables>().hideInterface = false;
            player.GetComponent<Walk>().holdOn = false;
            player.GetComponent<Jump>().holdOn = false;
        }
    }

    public void choiceDestination()
    {
        // The int overload excludes the upper bound, so any index of attackPosArray can be picked,
        // and an empty array would fail on the index.
        int pos = Random.Range(0, attackPosArray.Length);
        choicenAttackPos = new Vector3(attackPosArray[pos].transform.position.x, attackPosArray[pos].transform.position.y, attackPosArray[pos].transform.position.z);
        // Clearing initializePos and setting attackPos hands control from the hide phase to the
        // horizontal attack move.
        initializePos = false;
        attackPos = true;
        Debug.Log("Find attack pos");
    }

    IEnumerator deploySummons(){
        summoned = true;
        // The int overload excludes 4, so 2 or 3 enemies spawn, each at a random enemyPosArray
        // point; the same point may repeat.
        int ammount = Random.Range(2, 4);
        for(int i = 0; i < ammount; i++)
        {
            int pos = Random.Range(0, enemyPosArray.Length);
            Vector3 initPos = new Vector3(enemyPosArray[pos].transform.position.x, enemyPosArray[pos].transform.position.y, enemyPosArray[pos].transform.position.z);
            GameObject enemy = Instantiate(randEnemy, initPos, Quaternion.identity);
        }

        // After 3 s every phase flag is cleared, and showAfterNseconds restarts the rise, hide,
        // move and summon cycle.
        yield return new WaitForSeconds(3);

        deploy = false;
        initializePos = false;
        hideYourself = false;
        attackPos = false;
        summoned = false;
        StartCoroutine(showAfterNseconds());
    }
	
	// Update is called once per frame
	void FixedUpdate () {
        if (!variables)
        {
            variables = GameObject.Find("HeroVariables");
        }

        if (lives > 0)
        {
            dead = false;
        }else{
            dead = true;
        }

        if (!dead && player)
        {
            // Faces the player: scale x is 1 while the boss is right of the player and -1
            // otherwise.
            if (transform.position.x > player.transform.position.x)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }

            if (!deploy)
            {
                if (initializePos)
                {
                    // Only y changes here. MoveTowards lands exactly on the target once it is
                    // within one step, so this inequality ends. Until deploy becomes true, a new
                    // prepareToDeploy starts on each step spent at this height.
                    if (transform.position.y != initPos.position.y)
                    {
                        Vector3 targetPos = new Vector3(transform.position.x, initPos.position.y, transform.position.z);
                        transform.position = Vector3.MoveTowards(transform.position, targetPos, initSpeed * Time.deltaTime);
                    }
                    else
                    {
                        StartCoroutine(prepareToDeploy());
                    }
                }
            }
            else
            {
                if (hideYourself && !attackPos)
                {
                    if (transform.position.y != hidePos.position.y)
                    {
                        Vector3 hidingPos = new Vector3(transform.position.x, hidePos.position.y, transform.position.z);
                        transform.position = Vector3.MoveTowards(transform.position, hidingPos, initSpeed * Time.deltaTime);
                    }
                    else
                    {
                        if (!attackPos)
                        {
                            choiceDestination();
                        }
                    }
                }
            }

            // This runs whatever deploy is. The boss keeps its hide height, moves along x, and
            // summons on arrival; summoned allows one deploySummons per visit.
            if (attackPos)
            {
                if (transform.position.x != choicenAttackPos.x)
                {
                    Vector3 atkPos = new Vector3(choicenAttackPos.x, transform.position.y, transform.position.z);
                    transform.position = Vector3.MoveTowards(transform.position, atkPos, initSpeed * Time.deltaTime);
                }
                else
                {
                    if (!summoned)
                    {
                        StartCoroutine(deploySummons());
                    }
                }
            }
        }

        if (dead)
        {
            // Each explosion goes to a random explosionArray point with z at 0, keeps the
            // interface hidden and the player frozen.
            if(ammount > 0)
            {
                if (Time.time > lastExplosionTime + explosionDelay)
                {
                    lastExplosionTime = Time.time;
                    ammount--;
                    int pos = Random.Range(0, explosionArray.Length);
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
                GameObject.Find("HeroVariables").GetComponent<HeroVariables>().secondBossDefeated = true;
                GameObject.Find("HeroVariables").GetComponent<HeroVariables>().door02 = true;
                // Destroy takes effect at the end of the frame, so the lines after it still run:
                // the final explosion appears at the saved position and the player is released.
                Destroy(this.gameObject);
                GameObject exp = Instantiate(explosion, bossPos, Quaternion.identity);
                GetComponent<BossVariables>().hideInterface = false;
                player.GetComponent<Walk>().holdOn = false;
                player.GetComponent<Jump>().holdOn = false;
            }

            
        }
    }
}
