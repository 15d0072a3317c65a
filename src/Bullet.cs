/*
 * Moves a projectile according to its type string, checked every frame. "Normal" sets the
 * Rigidbody2D velocity along the local right axis, and "Special" moves the projectile vertically,
 * flipping the sign of speed to bounce between y 0 and -0.9. Any other type leaves the projectile
 * unmoved.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public string typeOfBullet;
    public float speed;
    public Rigidbody2D rb;

    private bool isQuiting;
    private bool goUp;

    void Update ()  {
        if (typeOfBullet == "Normal")   {
            shoot1();
        }   else if (typeOfBullet == "Special") {
            shoot2();
        }
    }

    void shoot1()   {
        rb.velocity = transform.right * speed; 
    }

    public void shoot2()    {

        // Starts a new coroutine on every call, and vertical motion begins once the first one sets
        // goUp after 0.1 s.
        StartCoroutine(waitBullet());
        if (goUp == true) {
            transform.Translate(Vector2.up * speed * Time.deltaTime);
        }
        
        Vector3 highest = new Vector3(transform.position.x, 0f, transform.position.z);
        Vector3 lowest = new Vector3(transform.position.x, -0.9f, transform.position.z);

        if (transform.position.y > highest.y)   {
            // A negative speed turns Vector2.up * speed into downward motion.
            speed = -5f;
            print("UP");
        }
        else if (transform.position.y < lowest.y)    {
            speed = 5f;
            print("Down");
        }
    }

    IEnumerator waitBullet() {
        yield return new WaitForSeconds(0.1f);
        goUp = true;
    }
}
