/*
 * Spawns enemy copies as children of this object, one every timer seconds, while it has fewer than
 * AmountEnemy children. For example, with timer 2 a fresh spawner adds children at about 2, 4 and
 * 6 seconds.
 */
using UnityEngine;

public class spawner : MonoBehaviour
    {
    public GameObject enemy;
    public int AmountEnemy;
    public float timer;
    private float elapsed;
    // Update is called once per frame
    void Update()
        {
        if(transform.childCount<AmountEnemy)
            {
            // The clock runs only while below the cap and resets after each spawn.
            elapsed += Time.deltaTime;
            if(elapsed>=timer)
                {
                Spawn();
                elapsed = 0f;
                }
            }
        }

    private void Spawn()
        {
        Instantiate(enemy , transform);
        }
    }
