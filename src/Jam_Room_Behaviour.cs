using UnityEngine;

/// <summary>
/// Jitters the room around the position it had at Start, every 0.1 seconds.
/// </summary>
public class Jam_Room_Behaviour : MonoBehaviour
{
    //room jitter
    private float roomJitterTimer;
    private float roomJitterAmount;
    private Vector3 initialPosition;


    // Use this for initialization
    void Start()
    {
        roomJitterTimer = 0.1f;
        // Offset of up to ±0.02 on x and y. It never builds up, because each offset is applied to
        // the start position.
        roomJitterAmount = 0.02f;

        initialPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {

        roomJitterTimer -= Time.deltaTime;
        //room jitter effect
        if (roomJitterTimer <= 0f)
        {
            transform.position = initialPosition + new Vector3(Random.Range(-roomJitterAmount, roomJitterAmount), Random.Range(-roomJitterAmount, roomJitterAmount), 0f);
            roomJitterTimer = 0.1f;
        }

    }


}
