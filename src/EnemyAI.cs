/*
 * Drives one enemy whose behaviour is chosen by the enemyType string: "Normal" patrols ledges,
 * spots the player and chases into melee range, "Boss" walks in, stands, backs off and shoots
 * through animator triggers, and "Dummy" only handles its own death. Start finds the player and
 * the shared enemy health panel under the scene Canvas and scales stats, then Update runs the
 * branch for the type every frame. damageTaken lowers health and refreshes the panel. The next
 * Update for Normal or Dummy sees the low health and starts waitingDie, which drops loot, destroys
 * the object and grants experience. The boss shooting methods are public and feed back into Update
 * through isShooting, timeShoot and canMove.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyAI : MonoBehaviour
{
    public SpriteRenderer enemyRend;
    
    /// <summary>
    /// Current health, set in Start from enemyHealthValue scaled by level; Normal and Dummy enemies
    /// die once it falls to minHealthEnemy.
    /// </summary>
    public float health;  
    /// <summary>
    /// maxHealthEnemy is the health captured at the end of Start and becomes the slider maximum in
    /// damageTaken; minHealthEnemy is not assigned in this class, so the death threshold is 0.
    /// </summary>
    private float maxHealthEnemy, minHealthEnemy;
    public float enemyHealthValue;

    private Animator enemyAnim;

    public float enemyExp;
    private GameObject enemyLayuot;
    private Slider healthBar;
    private Text enemyName;
    public Text healthValue;
    private int level;

    public string nameGameObejct;
    public string enemyType;

    public GameObject damageEffect;

    /// <summary>
    /// Restarted from startKnockTime on each hit and counted down in Update; while it is above 0
    /// chaseSpeed is left as it is, and once it reaches 0 chaseSpeed is forced back to 5.
    /// </summary>
    private float knockTime;
    public float startKnockTime;

    /// <summary>
    /// Set once the death sequence starts; while it is true damageTaken ignores all hits and Update
    /// cannot start waitingDie a second time.
    /// </summary>
    private bool vunerable;

    public float patrolSpeed;
    /// <summary>
    /// Length of the downward ground-detection ray cast while patrolling.
    /// </summary>
    public float distance;
    private bool patrol;
    public Transform groundDetection;
    public LayerMask whatIsPatrolArea;
    public float chaseSpeed;
    public bool chase;
    private Transform target;
    /// <summary>
    /// Chasing stops and melee attacks start once the player is within this distance.
    /// </summary>
    public float distanceEnemy;
    public GameObject dangerRadar;


    private bool facingRight = false;
    //Attack setting
    private bool getHit = false;
    /// <summary>
    /// Attack cooldown: when it reaches 0 the attack trigger fires and the timer restarts from
    /// startTimeBtwDamage.
    /// </summary>
    private float timeBtwDamage;
    public float startTimeBtwDamage;
    public Transform damagePos;
    public LayerMask whatIsPlayer;
    public float damageRange;
    public float damage;
    public float eachEnemyDamage;

    //DropItem
    [Header("DropItem")]
    public GameObject[] dropItem;
    public GameObject[] DropPotion;
    private int dropValue;
    private int potionValue;
    private int randomDroped;

    [Header("SFX")]
    Slider sfx;
    
    //Sound Enemy
    [Header("SoundEnemy")]
    public AudioSource myAS;
    public AudioClip asWalk;
    public AudioClip asDeath;
    public AudioClip asSword;
    public AudioClip asDamageBlock;
    public AudioClip asTakingDamage;

    //-------------BOSS------//
    //Health setting
    public float Bhealth;
	private float BminHealth;
	public float healthTrigger;
	public Text BhealthValue;
	public Slider BhealthBar;

    /// <summary>
    /// Which shot the boss fires, 1 to 3, picked in shoot and read by shootAnim1 and shootAnim2.
    /// </summary>
    private int randomBullet;
    public Animator bossAnim;
    public bool normal;
	public bool rage;
	public GameObject bullet1,bullet2,bullet3;
	public bool isShooting;
	private bool canMove;

	//Normal input
	public float speed;
	public float stoppingDistance;
	public float retreatDistance;
	public float retreatSpeed;

	//Rage input
	public float RSpeed;
	public float RStoppingDistance;
	public float RRetreatDistance;
	public float RRetreatSpeed;

	//coolDown Input
	public float startTimeShoot;
	/// <summary>
	/// timeShoot is how long the aiming phase lasts before firing; coolDownTime delays the next
	/// shot after ReloadAnim restarts it.
	/// </summary>
	private float timeShoot;
	private float coolDownTime;
	public float startCoolDownTime;
	private bool isCoolDown;
    //----------BOSS

    private bool movingRight = true;
    /// <summary>
    /// True when the enemy faces its default direction; it widens the patrol detection range from 3
    /// to 5 units.
    /// </summary>
    private bool turnAround = true;


    // Start is called before the first frame update
    void Start()
    {
        myAS = GetComponent<AudioSource>();

        enemyAnim = GetComponent<Animator>();

        // The SFX volume slider is looked up by its full path under the Canvas, so renaming or
        // moving any panel on that path breaks this lookup.
        sfx = GameObject.Find("Canvas").transform.Find("PanelNonDialog").transform.Find("PanelPause").transform.Find("Setting").transform.Find("PanelSetting").transform.Find("AllSetting").transform.Find("PanelSFX").transform.Find("Panel").transform.Find("SFXSlider").GetComponent<Slider>();

        // FindGameObjectWithTag returns null when nothing is tagged Player, and the chained call
        // then throws.
        target = GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<Transform>();
        patrol = true;

        // The health panel is shared: every enemy writes its own name and health into the same
        // slider and texts.
        enemyLayuot = GameObject.Find("Canvas").transform.Find("PanelNonDialog").transform.Find("EnemyHealth").gameObject;
        healthBar = GameObject.Find("Canvas").transform.Find("PanelNonDialog").transform.Find("EnemyHealth").transform.Find("Slider").GetComponent<Slider>();
        enemyName = GameObject.Find("Canvas").transform.Find("PanelNonDialog").transform.Find("EnemyHealth").transform.Find("Slider").transform.Find("EnemyName").GetComponent<Text>();
        healthValue = GameObject.Find("Canvas").transform.Find("PanelNonDialog").transform.Find("EnemyHealth").transform.Find("Slider").transform.Find("Fill Area").transform.Find("HealthValue").GetComponent<Text>();

        // Stats grow by 20% of their base for each level above 1. With level fixed at 1 the added
        // term is 0, so damage and health equal their base values; at level 3 a base of 10 would
        // become 10*2*20/100+10 = 14.
        level = 1;
        damage = (eachEnemyDamage * (level - 1) * 20 / 100) + eachEnemyDamage;
        health = (enemyHealthValue * (level - 1) * 20 / 100) + enemyHealthValue;

        //BOSS
        timeShoot = startTimeShoot;
        canMove = true;
        // Captured after scaling so the health bar's maximum matches the starting health.
        maxHealthEnemy = health;
    }

    // Update is called once per frame
    void Update()
    {
        if (enemyType == "Normal")
        {
            // Volume follows the settings slider live, and the slider value is saved as the SFX
            // preference every frame.
            myAS.volume = sfx.value;
            PlayerPrefs.SetFloat("SFX", sfx.value);
            if (knockTime <= 0)
            {
                chaseSpeed = 5;
            }
            else
            {
                knockTime -= Time.deltaTime;
            }

            // The death branch runs only once because vunerable blocks re-entry. Making the
            // collider a trigger and removing gravity stop the dying body from colliding or
            // falling until waitingDie destroys it.
            if (health <= minHealthEnemy && !vunerable)
            {
                if (health <= minHealthEnemy)
                {
                    enemyLayuot.SetActive(false);
                    healthValue.text = ((int)health).ToString();
                }
                health = minHealthEnemy;
                patrol = false;
                chase = false;
                vunerable = true;
                GetComponent<CapsuleCollider2D>().isTrigger = true;
                GetComponent<Rigidbody2D>().gravityScale = 0;

                StartCoroutine(waitingDie());


            }

            // The ray from groundDetection looks for patrol-area colliders below; on every frame
            // it hits one, the patrol direction flips.
            RaycastHit2D groundInfo = Physics2D.Raycast(groundDetection.position, Vector2.down, distance, whatIsPatrolArea);

            if (patrol == true)
            {
                // Translate moves along the local right axis, so the 180 degree Y rotation below
                // reverses the walking direction.
                transform.Translate(Vector2.right * patrolSpeed * Time.deltaTime);
                enemyAnim.SetBool("isWalk", true);
                if (groundInfo.collider != null)
                {
                    if (movingRight == true)
                    {
                        transform.eulerAngles = new Vector3(0, 180, 0);
                        movingRight = false;
                        turnAround = false;
                    }
                    else
                    {
                        transform.eulerAngles = new Vector3(0, 0, 0);
                        movingRight = true;
                        turnAround = true;
                    }

                }

                // The player is spotted within 3 units while turnAround is false and within 5
                // while it is true. On a spot, or once hit, the enemy switches from patrol to
                // chase and flashes the danger radar.
                if (Vector2.Distance(transform.position, target.position) < 3f && turnAround == false)
                {
                    transform.eulerAngles = new Vector3(0, 180, 0);
                    turnAround = true;

                    patrol = false;
                    chase = true;
                    StartCoroutine(playerFound());
                }
                else if (Vector2.Distance(transform.position, target.position) < 5f && turnAround == true)
                {
                    transform.eulerAngles = new Vector3(0, 180, 0);

                    patrol = false;
                    chase = true;
                    StartCoroutine(playerFound());
                }
                if (getHit == true && turnAround == false)
                {
                    transform.eulerAngles = new Vector3(0, 180, 0);
                    turnAround = true;
                    patrol = false;
                    chase = true;
                    StartCoroutine(playerFound());
                }
                else if (getHit == true && turnAround == true)
                {
                    transform.eulerAngles = new Vector3(0, 180, 0);
                    patrol = false;
                    chase = true;
                    StartCoroutine(playerFound());
                }
            }

            if (chase == true)
            {
                if (Vector2.Distance(transform.position, target.position) > distanceEnemy)
                {
                    // Chasing moves straight toward the player and faces it by flipping the x
                    // scale, a separate mechanism from the Y rotation used on patrol.
                    transform.position = Vector2.MoveTowards(transform.position, target.position, chaseSpeed * Time.deltaTime);

                    if (target.position.x > transform.position.x && facingRight == false)
                    {
                        flip();
                    }
                    if (target.position.x < transform.position.x && facingRight == true)
                    {
                        flip();
                    }

                    enemyAnim.SetBool("isRun", true);
                    enemyAnim.SetBool("isWalk", false);
                }
                else
                {
                    
                    enemyAnim.SetBool("isRun", false);
                    // In range the enemy stands still and the isAttack trigger fires at most once
                    // per startTimeBtwDamage seconds; the hit itself is applied by playerDamage.
                    if (timeBtwDamage <= 0)
                    {
                        enemyAnim.SetTrigger("isAttack");
                        timeBtwDamage = startTimeBtwDamage;
                    }
                    else
                    {
                        timeBtwDamage -= Time.deltaTime;
                    }



                }
            }
        }

        if (enemyType == "Boss")
        {
            // Below healthTrigger the boss is in rage mode, otherwise normal; the check repeats
            // every frame, so rising health would switch it back.
            if (health <= healthTrigger)
			{
				normal = false;
				rage = true;
			}
			else
			{
				normal = true;
				rage = false;
			}
			if (health <= 0)
			{
				health = 0;
			}
		
			if (normal)
			{
				// Beyond stoppingDistance the boss walks in while canMove is true; if canMove is
				// false, the isShooting flag set just before stays on and shooting continues
				// instead.
				if (Vector2.Distance(transform.position, target.position) > stoppingDistance)
				{
					isShooting = true;
					
					if (canMove)
					{
						isShooting = false;
						transform.position = Vector2.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
						bossAnim.SetBool("isWalk",true);
					}
                    
				}
                
                else if (Vector2.Distance(transform.position, target.position) < stoppingDistance && Vector2.Distance(transform.position, target.position) > retreatDistance)
				{
					// Between retreatDistance and stoppingDistance the boss stands and starts
					// shooting once the cooldown has run out. A distance exactly equal to either
					// limit matches no branch, so nothing changes on that frame.
					transform.position = transform.position;

					if (coolDownTime <= 0)
					{
						isShooting = true;
					}
					else
					{
						coolDownTime -= Time.deltaTime;
					}
					
					bossAnim.SetBool("isWalk",false);
                }
                else if (Vector2.Distance(transform.position, target.position) < retreatDistance)
				{
					// Closer than retreatDistance, a negative step in MoveTowards backs the boss
					// away from the player at walking speed.
					isShooting = true;
					if (canMove)
					{
						isShooting = false;
						transform.position = Vector2.MoveTowards(transform.position, target.position, -speed * Time.deltaTime);
						bossAnim.SetBool("isWalk",true);
					}
                }
			}

			if (isShooting)
			{
				
				// Shooting has two phases. For startTimeShoot seconds the setGun trigger fires
				// each frame and movement is locked, then shootDown fires each frame until
				// ReloadAnim resets the flags and the timer.
				if (timeShoot > 0)
				{
					bossAnim.SetTrigger("setGun");
					timeShoot -= Time.deltaTime;
					canMove = false;
                }
                else
				{
					bossAnim.SetTrigger("shootDown");
                }
			}

			if (rage)
			{
				// Rage uses its own speed and distances. The isShooting it sets in the middle band
				// is read by the shooting block on the next frame, because that block runs before
				// this one.
				if (Vector2.Distance(transform.position, target.position) > RStoppingDistance)
				{
					if (canMove)
					{
						transform.position = Vector2.MoveTowards(transform.position, target.position, RSpeed * Time.deltaTime);
						bossAnim.SetBool("isWalk",true);
					}
				}
                else if (Vector2.Distance(transform.position, target.position) < RStoppingDistance && Vector2.Distance(transform.position, target.position) > RRetreatDistance)
				{
					transform.position = transform.position;
					isShooting = true;
					
					bossAnim.SetBool("isWalk",false);
				}
                else if (Vector2.Distance(transform.position, target.position) < RRetreatDistance)
				{
					if (canMove)
					{
						transform.position = Vector2.MoveTowards(transform.position, target.position, -RSpeed * Time.deltaTime);
					}
					
				}
			}
            //END BOSS MOVEMENT
        }


        if (enemyType == "Dummy")
        {
            // Same death sequence as Normal, but it also advances the player's tutorial through
            // Tutor4.
            if (health <= minHealthEnemy && !vunerable)
            {
                if (health <= minHealthEnemy)
                {
                    enemyLayuot.SetActive(false);
                    healthValue.text = ((int)health).ToString();
                    FindObjectOfType<Player>().Tutor4();

                }
                health = minHealthEnemy;
                patrol = false;
                chase = false;
                vunerable = true;
                GetComponent<CapsuleCollider2D>().isTrigger = true;
                GetComponent<Rigidbody2D>().gravityScale = 0;

                StartCoroutine(waitingDie());


            }
        }
        
        
        
    }//Update
        //BOSS
        public void ReloadAnim()
	{
		// Ends a shot: clears shooting, refills the aiming timer, frees movement and starts the
		// cooldown that the normal middle band waits on.
		isShooting = false;
		timeShoot = startTimeShoot;
		canMove = true;
		coolDownTime = startCoolDownTime;
	}
	/// <summary>
	/// Spawns bullet1 only when shoot picked 1, offset right of and below the boss; the copy is
	/// destroyed after 2 seconds.
	/// </summary>
	public void shootAnim1()
	{
		if (randomBullet == 1)
		{
			Vector3 offSet = new Vector3(1.5f,-0.9f,0);
			GameObject _bullet1 = Instantiate(bullet1, gameObject.transform.position + offSet, Quaternion.identity); 
			Destroy(_bullet1,2f);
		}
		
		
	}
	/// <summary>
	/// Spawns bullet3, which lives 2 seconds, or bullet2, which lives 0.5 seconds, depending on the
	/// value shoot picked; for 1 it does nothing.
	/// </summary>
	public void shootAnim2()
	{
		if (randomBullet == 3)
		{
			Vector3 offSet = new Vector3(1.8f,-0.9f,0);
			GameObject _bullet3 = Instantiate(bullet3, gameObject.transform.position + offSet, Quaternion.identity); 
			Destroy(_bullet3,2f);
		}
		if (randomBullet == 2)
		{
			Vector3 offSet = new Vector3(1.5f,0,0);
			GameObject _bullet2 = Instantiate(bullet2, gameObject.transform.position + offSet, Quaternion.identity); 
			Destroy(_bullet2,0.5f);
		}
		
	}
	public void shoot()
	{
		// Random.Range with int bounds excludes the upper one, so this yields 1, 2 or 3; 2 and 3
		// share the isShoot2 trigger and differ only in the prefab shootAnim2 spawns.
		randomBullet = Random.Range(1,4);
		switch(randomBullet)
		{
			case 1:
			bossAnim.SetTrigger("isShoot1");
			break;

			case 2:
			bossAnim.SetTrigger("isShoot2");
			break;

			case 3:
			bossAnim.SetTrigger("isShoot2");
			break;
		}
		
	}
    //BOSS


    public void startWalk()
    {
        myAS.clip = asWalk;
        myAS.Play();
    }

    public void startDeath()
    {
        myAS.clip = asDeath;
        myAS.Play();
    }


    public void damageTaken(float damage)
    {
        // Ignored once dying. Each hit restarts the knockback timer, subtracts damage, plays the
        // hit animation only for positive damage and sets getHit, which makes a patrolling enemy
        // turn and chase.
        if (!vunerable)
        {

            myAS.clip = asTakingDamage;
            myAS.PlayOneShot(asTakingDamage);

            knockTime = startKnockTime;

            health = health - damage;
            if (damage > 0)
            {
                enemyAnim.SetTrigger("isHit");
            }

            getHit = true;

            GameObject effectIns = Instantiate(damageEffect, transform.position, Quaternion.identity);
            Destroy(effectIns.gameObject, 2f);

            // Refreshes the shared panel with this enemy's values; it is shown only while health
            // stays above 0, and Update hides it on death.
            healthBar.maxValue = maxHealthEnemy;
            healthBar.value = health;
            healthValue.text = ((int)health).ToString();

            if (health > 0)
            {
                enemyLayuot.SetActive(true);
            }

            enemyName.text = nameGameObejct;

            Debug.Log("damage Taken");
            myAS.clip = asTakingDamage;
            myAS.PlayOneShot(asTakingDamage);
        }
    }


    public void playerDamage()
    {
        myAS.clip = asSword;
        myAS.Play();

        // Damages every collider on the whatIsPlayer layers within damageRange of damagePos, and
        // each must carry a Player component.
        Collider2D[] playersToDamage = Physics2D.OverlapCircleAll(damagePos.position, damageRange, whatIsPlayer);
        for (int i = 0; i < playersToDamage.Length; i++)
        {
            playersToDamage[i].GetComponent<Player>().enemyDamage(damage);
        }
    }

    /// <summary>
    /// The die animation gets one second to play before loot drops and experience is granted.
    /// Destroy takes effect at the end of the frame, so the AddExp call after it still runs.
    /// </summary>
    IEnumerator waitingDie()
    {
        enemyAnim.SetTrigger("isDie");
        vunerable = true;

        yield return new WaitForSeconds(1f);

        onDeath();
        Destroy(this.gameObject);
        GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().AddExp(enemyExp);

    }

    private void onDeath()
    {    
        // Integer Random.Range(1, 10) returns 1 to 9, so a potion drops with a 1 in 9 chance; its
        // index can be any slot of DropPotion, and the prints name slots 0 to 3.
        randomDroped = Random.Range(1, 10);
        if(randomDroped == 5)
        {
            potionValue = Random.Range(0, DropPotion.Length);
            Instantiate(DropPotion[potionValue], transform.position, transform.rotation);
            if (potionValue == 0) 
            { print("Drop SmallHpPotion"); }
            if(potionValue == 1) 
            { print("Drop SmallMpPotion"); }
            if (potionValue == 2) 
            { print("Drop BigHpPotion"); }
            if (potionValue == 3) 
            { print("Drop BigMpPotion"); }
        }

        // A soul item always drops: values 3 to 6 map to dropItem[0] to dropItem[3], so dropItem
        // needs at least four entries.
        dropValue = Random.Range(3, 7);
        print ("Soul"+dropValue);

        if (dropValue == 3)
        {
            Instantiate(dropItem[0], transform.position, Quaternion.identity);

        }
        else if (dropValue == 4)
        {
            Instantiate(dropItem[1], transform.position, Quaternion.identity);
        }
        else if (dropValue == 5)
        {
            Instantiate(dropItem[2], transform.position, Quaternion.identity);
        }
        else if (dropValue == 6)
        {
            Instantiate(dropItem[3], transform.position, Quaternion.identity);
        }
    }

    IEnumerator playerFound()
    {
        // Blinks the radar alpha between 50, 255 and 125 while toggling flipX, about 1.05 seconds
        // in total, then hides it.
        dangerRadar.SetActive(true);
        dangerRadar.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 50);
        dangerRadar.GetComponent<SpriteRenderer>().flipX = true;
        yield return new WaitForSeconds(0.15f);
        dangerRadar.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
        dangerRadar.GetComponent<SpriteRenderer>().flipX = false;
        yield return new WaitForSeconds(0.2f);
        dangerRadar.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 125);
        dangerRadar.GetComponent<SpriteRenderer>().flipX = true;
        yield return new WaitForSeconds(0.15f);
        dangerRadar.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
        dangerRadar.GetComponent<SpriteRenderer>().flipX = false;
        yield return new WaitForSeconds(0.2f);
        dangerRadar.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 50);
        dangerRadar.GetComponent<SpriteRenderer>().flipX = true;
        yield return new WaitForSeconds(0.15f);
        dangerRadar.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
        dangerRadar.GetComponent<SpriteRenderer>().flipX = false;
        yield return new WaitForSeconds(0.2f);
        dangerRadar.SetActive(false);
    }

    void flip()
    {
        // Mirrors the sprite by negating the x scale and records which way it now faces.
        Vector2 scaler = transform.localScale;
        scaler.x *= -1;
        transform.localScale = scaler;
        facingRight = !facingRight;
    }

    private void OnDrawGizmosSelected()
    {
        // Draws the melee radius used by playerDamage in the editor when the object is selected.
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(damagePos.position, damageRange);
    }
}
