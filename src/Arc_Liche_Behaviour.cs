/*
 * A component whose Start and Update are empty.
 */
using UnityEngine;

public class Arc_Liche_Behaviour : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
