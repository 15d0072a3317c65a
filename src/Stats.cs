/*
 * Both Unity callbacks are empty, so attaching this component changes no behaviour.
 */
using UnityEngine;

public class Stats : MonoBehaviour
    {


    // Start is called before the first frame update
    void Start()
        {

        }

    // Update is called once per frame
    void Update()
        {

        }

    }
