/*
 * Runs a ranged boss on its own. Each frame Update picks normal or rage settings by comparing
 * health with healthTrigger. It then approaches, stands and shoots, or backs away depending on the
 * player's distance. Standing in range sets isShooting1, which fires the isShoot1 trigger and
 * locks movement. shoot spawns bullets toward the boss's current facing, and damageTaken lowers
 * health and shows a floating damage number.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyAIBoss : MonoBehaviour
{
	public SpriteRenderer bossRend;
	[Header("Health")]
	public float health;
	private float minHealth;
	/// <summary>
	/// Starting health, copied into health by Start.
	/// </summary>
	public float maxHealth;
	public Text healtValue;
	public Slider healthBar;
	/// <summary>
	/// At or below this health the boss switches to the rage speeds and distances.
	/// </summary>
	public float healthTrigger;
	[Header("Input")]
	private Animator bossAnim;
	public GameObject bullet1,bullet2,bullet3;
	private Transform player;
	[Space]
	[Header("Normal Input")]
	public float speed;
	public float stoppingDistance;
	public float retreatDistance;
	public float retreatSpeed;
	[Header("Rage Input")]
	public float RSpeed;
	public float RStoppingDistance;
	public float RRetreatDistance;
	public float RRetreatSpeed;
	[Space]
	public bool rage;
	public bool normal;
	public bool isShooting1;
	public bool isShooting2;
	private bool canMove;
	private bool facingRight = true;

	public GameObject popUpDamage;
	public GameObject popUpDamageText;
	// Start is called before the first frame update
	void Start()
	{
		health = maxHealth;
		bossAnim = GetComponent<Animator>();
		player = GameObject.FindGameObjectWithTag("Player").transform;
		normal = true;
		rage = false;
	}

	// Update is called once per frame
	void Update()
	{
		// Mode is recomputed every frame, so health rising above healthTrigger would return the
		// boss to normal.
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
		
		if (normal)
		{
			// Beyond stoppingDistance the boss walks in; between the two distances it stands and
			// shoots; inside retreatDistance it backs away at walking speed. While moving it flips
			// to face the player.
			if (Vector2.Distance(transform.position, player.position) > stoppingDistance)
			{
				if (canMove)
				{
					transform.position = Vector2.MoveTowards(transform.position, player.position, speed * Time.deltaTime);
					bossAnim.SetBool("isWalk",true);

					if (player.position.x > transform.position.x && facingRight == false)
					{
						flip();
					}
					if (player.position.x < transform.position.x && facingRight == true)
					{
						flip();
					}
				}
			}
			else if (Vector2.Distance(transform.position, player.position) < stoppingDistance && Vector2.Distance(transform.position, player.position) > retreatDistance)
			{
				transform.position = transform.position;
				isShooting1 = true;
				bossAnim.SetBool("isWalk",false);
				Debug.Log("idle");
				
			}
			else if (Vector2.Distance(transform.position, player.position) < retreatDistance && canMove)
			{
				if (player.position.x > transform.position.x && facingRight == false)
					{
						flip();
					}
					if (player.position.x < transform.position.x && facingRight == true)
					{
						flip();
					}
				transform.position = Vector2.MoveTowards(transform.position, player.position, -speed * Time.deltaTime);
			}
		}

		if (rage)
		{
			// Same three bands as normal mode, using the rage values, without driving the walk
			// animation.
			if (Vector2.Distance(transform.position, player.position) > RStoppingDistance)
			{
				if (canMove)
				{
					transform.position = Vector2.MoveTowards(transform.position, player.position, RSpeed * Time.deltaTime);

					if (player.position.x > transform.position.x && facingRight == false)
					{
						flip();
					}
					if (player.position.x < transform.position.x && facingRight == true)
					{
						flip();
					}
				}
			}
			else if (Vector2.Distance(transform.position, player.position) < RStoppingDistance && Vector2.Distance(transform.position, player.position) > RRetreatDistance)
			{
				transform.position = transform.position;
				isShooting1 = true;
				
			}
			else if (Vector2.Distance(transform.position, player.position) < RRetreatDistance && canMove)
			{
				transform.position = Vector2.MoveTowards(transform.position, player.position, -RSpeed * Time.deltaTime);
				if (player.position.x > transform.position.x && facingRight == false)
					{
						flip();
					}
					if (player.position.x < transform.position.x && facingRight == true)
					{
						flip();
					}
			}
		}
		// While isShooting1 is set the trigger fires every frame and movement is blocked, because
		// every moving branch checks canMove.
		if (isShooting1)
		{
			bossAnim.SetTrigger("isShoot1");
			
			canMove = false;

		}
		else
		{
			canMove = true;
		}

	}

	public void shoot(string _pos)
	{
		if (_pos == "Up")
		{
			// Offset and rotation mirror with facing so the bullet leaves the front side; "Up"
			// starts 0.5 higher than "Down", both use bullet1, and any other string spawns
			// nothing.
			Vector3 offSet = new Vector3(facingRight ? 1.3f : -1.3f,0.5f,0);
			Instantiate(bullet1, gameObject.transform.position + offSet, facingRight ? Quaternion.identity : Quaternion.Euler(0, 180, 0)); 
		}
		else if (_pos == "Down")
		{
			Vector3 offSet = new Vector3(facingRight ? 1.3f : -1.3f,0,0);
			Instantiate(bullet1, gameObject.transform.position + offSet, facingRight ? Quaternion.identity : Quaternion.Euler(0, 180, 0)); 
		}
	}

	void flip()
    {
        // Mirrors the sprite by negating the x scale and records the new facing.
        Vector2 scaler = transform.localScale;
        scaler.x *= -1;
        transform.localScale = scaler;
        facingRight = !facingRight;
    }

	public void damageTaken(float damage)
	{
		// Shows the damage in red, or MISS in white when it is exactly 0; the text is set before
		// the popup is spawned above-left of the boss and removed after 0.35 seconds.
		popUpDamageText.GetComponent<TextMesh>().text = "<color=red>-" + damage + "</color>";
		if (damage == 0)
		popUpDamageText.GetComponent<TextMesh>().text = "<color=white>-MISS</color>";
		health -= damage;

		Vector3 offSet = new Vector3(-1f,3f,0);
		GameObject damagedPopUp = Instantiate(popUpDamage, gameObject.transform.position + offSet, Quaternion.identity);
		Destroy(damagedPopUp.gameObject, 0.35f);
	}
}
