/*
 * Lets the player drop through a one-way platform by flipping its PlatformEffector2D. Holding Down
 * counts waitTime down; once it reaches zero, rotationalOffset becomes 180. Holding Up sets
 * rotationalOffset back to 0. Releasing Down restarts the delay at 0.5 seconds, so Down must be
 * held for about half a second at a time.
 */
using UnityEngine;

public class VertikalPlatform : MonoBehaviour
    {
    private PlatformEffector2D effector;
    public float waitTime;
    // Start is called before the first frame update
    void Start()
        {
        effector = GetComponent<PlatformEffector2D>();
        }

    // Update is called once per frame
    void Update()
        {
        if(Input.GetKeyUp(KeyCode.DownArrow))
            {
            waitTime = 0.5f;
            }   

        if(Input.GetKey(KeyCode.DownArrow))
            {
            if (waitTime <= 0)
                {
                effector.rotationalOffset = 180;
                // Re-arms the delay so the offset is set again only after another half second of
                // holding Down.
                waitTime = 0.5f;
                }
            else
                {
                waitTime -=  Time.deltaTime;
                }   
            }

        if (Input.GetKey(KeyCode.UpArrow))
            {
            effector.rotationalOffset = 0;
            }
        }
    }
