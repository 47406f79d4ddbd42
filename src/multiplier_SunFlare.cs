using UnityEngine;

/// <summary>
/// Spins on z at rotateSpeed degrees per second.
/// </summary>
public class multiplier_SunFlare : MonoBehaviour
{
    public float rotateSpeed;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(0, 0, 1) * Time.deltaTime * rotateSpeed);
    }
}
