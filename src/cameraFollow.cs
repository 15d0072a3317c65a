/*
 * Keeps the camera at a fixed offset from the object tagged Player. The offset is taken once in
 * Start from their starting positions and reapplied every Update. followPlayer is set true in
 * Start and never cleared here.
 */
using UnityEngine;

public class cameraFollow : MonoBehaviour
    {
    private GameObject player;
    private Vector3 offset;
    private bool followPlayer;
    // Start is called before the first frame update
    void Start()
        {
        player = GameObject.FindGameObjectWithTag("Player");
        offset = transform.position - player.transform.position;
        followPlayer = true;
        }

    // Update is called once per frame
    void Update()
        {
        if (followPlayer)
            {
            transform.position = player.transform.position + offset;
            }
        }
    }
