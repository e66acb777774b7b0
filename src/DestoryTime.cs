/*
 * Removes the attached game object 1.5 seconds after it starts.
 */
using UnityEngine;

public class DestoryTime : MonoBehaviour
{
    void Start()
    {
        // The delay is counted from Start, so each spawned copy lives 1.5 seconds on its own.
        Destroy(gameObject, 1.5f);
    }

     void Update()
    {
       
    }
}
