using UnityEngine;

public class SE_Simple_RotateAround : MonoBehaviour
{
    public float rotateAroundSpeed;
    public bool randomiseSpeed = true;
    // Start is called before the first frame update
    void Start()
    {
        // Scales speed to 50 to 100 percent once, so copies drift at different rates.
        if(randomiseSpeed == true)
            rotateAroundSpeed = rotateAroundSpeed * Random.Range(0.5f, 1f);
    }

    // Update is called once per frame
    void Update()
    {
        // Vector3.back turns opposite to the ground enemies' use of Vector3.forward with a
        // negative angle.
        transform.RotateAround(new Vector3(0, 7, 0), Vector3.back, rotateAroundSpeed * Time.deltaTime);
    }
}
