/*
 * Pulls this potion toward the object tagged Player at speedtoPlayer units per second while the
 * two are less than 5 units apart, so a drop near the player reaches it. A Player must exist
 * when Start runs.
 */
using UnityEngine;

public class Potion : MonoBehaviour
    {
    private Transform player;
    public float speedtoPlayer;
    // Start is called before the first frame update
    void Start()
        {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        }

    // Update is called once per frame
    void Update()
        {
        if(Vector2.Distance(transform.position, player.position)<5f)
            {
            transform.position = Vector2.MoveTowards(transform.position, player.transform.position, speedtoPlayer * Time.deltaTime);
            }

        // Turns off collisions between objects on layer 13 and each other, and repeats this every
        // frame.
        Physics2D.IgnoreLayerCollision(13, 13);
        }
    }
