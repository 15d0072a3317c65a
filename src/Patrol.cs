/*
 * Moves an enemy back and forth along a platform and turns it around when a downward ray from
 * groundDetection finds no ground. When a forward ray along transform.right hits the Player, it
 * switches from patrol to chase, and this class never clears chase. While chasing, it runs toward
 * the player until within 2 units, flipping its scale to face them. It then attacks on a cooldown,
 * damaging every Player collider within damageRange of damagePos.
 */
using UnityEngine;

public class Patrol : MonoBehaviour
{
    /// <summary>
    /// Kept in step with the Y rotation: true goes with 0°, false with 180°.
    /// </summary>
    private bool movingRight = true;
    public float speed;
    public float speedChase;
    public float distance;
    public float enemyDistance;
    private bool facingRight = true;
    private bool turnAround;
    private Animator enemyAnim;
    public bool patrol;
    public bool chase;
    public Transform groundDetection;
    private Transform target;
    /// <summary>
    /// Starts at 0, so the first attack in range fires at once; each attack then resets it to
    /// startTimeBtwDamage.
    /// </summary>
    private float timeBtwDamage;
    public float startTimeBtwDamage;
    public Transform damagePos;
    public LayerMask whatIsPlayer;
    public float damageRange;
    public int damage;

    private void Start()
    {
        enemyAnim = GetComponent<Animator>();
        // This global setting makes rays that start inside a collider ignore it, so the forward
        // ray cast from the enemy's own position does not hit the enemy.
        Physics2D.queriesStartInColliders = false;

        // Throws if no object is tagged Player when this runs.
        target = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();

        patrol = true;
        turnAround = false;
    }

    private void Update()
    {
        if (Vector2.Distance(transform.position, target.position) > 1)
        {
            if (target.position.x > transform.position.x && !turnAround)
            {
                turnAround = true;
            }

        }

        if (chase)
        {
            // Beyond 2 units the enemy closes in at speedChase; at 2 units or less it stops and
            // attacks.
            if (Vector2.Distance(transform.position, target.position) > 2)
            {
                transform.position = Vector2.MoveTowards(transform.position, target.position, speedChase * Time.deltaTime);

                if (target.position.x > transform.position.x && !facingRight)
                {
                    flip();
                }

                if (target.position.x < transform.position.x && facingRight)
                {
                    flip();
                }

                enemyAnim.SetBool("isRun", true);
            }

            else
            {
                enemyAnim.SetBool("isRun", false);

                // For example, with startTimeBtwDamage at 1.5, after one attack about 1.5 seconds
                // of in-range frames pass before the next.
                if (timeBtwDamage <= 0)
                {
                    enemyAnim.SetTrigger("isAttack");

                    timeBtwDamage = startTimeBtwDamage;
                    
                    Collider2D[] objectToDamage = Physics2D.OverlapCircleAll(damagePos.position, damageRange, whatIsPlayer);

                    for (int i = 0; i < objectToDamage.Length; i++)
                    {
                        // Every collider on the whatIsPlayer layers needs a Player component, or
                        // this call throws.
                        objectToDamage[i].GetComponent<Player>().enemyDamage(damage);
                    }
                    
                }
                else
                {
                    timeBtwDamage -= Time.deltaTime;
                }
            }

        }

        RaycastHit2D groundInfo = Physics2D.Raycast(groundDetection.position, Vector2.down, distance);
        // transform.right follows the 180° Y rotation set during patrol, so this ray points the
        // way the enemy walks. flip() changes only scale, which does not turn this ray.
        RaycastHit2D enemyInfo = Physics2D.Raycast(transform.position, transform.right, enemyDistance);

        if (enemyInfo.collider != null)
        {
            Debug.DrawLine(this.transform.position, enemyInfo.point, Color.red);

            if (enemyInfo.collider.CompareTag("Player"))
            {
                patrol = false;
                chase = true;

            }
        }

        else
        {
            Debug.DrawLine(this.transform.position, transform.position + transform.right * enemyDistance, Color.green);
        }

        if (patrol)
        {
            // Translate works in local space, so this moves forward in whichever direction the Y
            // rotation faces.
            transform.Translate(Vector2.right * speed * Time.deltaTime);
            enemyAnim.SetBool("isRun", true);

            // No collider under groundDetection means the edge is reached, so the enemy rotates
            // 180° about Y and walks back.
            if (groundInfo.collider == false)
            {
                if (movingRight == true)
                {
                    transform.eulerAngles = new Vector3(0, 180, 0);
                    movingRight = false;
                    facingRight = false;
                }
                else
                {
                    transform.eulerAngles = new Vector3(0, 0, 0);
                    movingRight = true;
                    facingRight = true;
                }
            }
        }
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(damagePos.position, damageRange);
    }

    private void flip()
    {
        Vector2 localScale = transform.localScale;
        localScale.x *= -1;
        transform.localScale = localScale;
        facingRight = !facingRight;
    }

}
