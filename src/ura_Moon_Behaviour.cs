using UnityEngine;

public class ura_Moon_Behaviour : MonoBehaviour
{
    GameObject planetObject;
    Vector3 planetPosition;
    public float orbitSpeed;

    private void Start()
    {
        this.planetObject = GameObject.FindWithTag("planet");
        // The planet position is cached once, so moons orbit that point even if the planet later
        // moves.
        this.planetPosition = planetObject.transform.position;
    }

    // Update is called once per frame   
    // rotate around planet at ordered speed   
    void Update()
    {
        this.transform.RotateAround(this.planetPosition, Vector3.forward, Time.deltaTime * this.orbitSpeed);
    }
}
