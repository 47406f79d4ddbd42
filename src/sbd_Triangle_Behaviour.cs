using UnityEngine;

public class sbd_Triangle_Behaviour : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Only z is changed, so each triangle gets a random spin in the 2D plane.
        Vector3 createRotation = transform.eulerAngles;
        createRotation.z = Random.Range(0, 360);

        transform.eulerAngles = createRotation;
    }
}
