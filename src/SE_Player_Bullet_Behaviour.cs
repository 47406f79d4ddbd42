/*
 * A pooled player bullet. While active it flies along its local up axis at playerBulletSpeed, and
 * it returns to its parking spot once it is 13.5 units or more from the background object.
 */
using UnityEngine;

public class SE_Player_Bullet_Behaviour : MonoBehaviour
{
    public bool isBulletActive;

    public int playerBullet_DamageValue;
    public float playerBulletSpeed;

    private Vector3 initialPosition;
    private GameObject skyObject;

    // Start is called before the first frame update
    void Start()
    {
        // The position at Start is the parking spot that ResetBullet returns to.
        initialPosition = gameObject.transform.position;
        skyObject = GameObject.FindWithTag("background");
    }

    // Update is called once per frame
    void Update()
    {
        if (isBulletActive == true)
        {
            gameObject.transform.Translate(Vector3.up * Time.deltaTime * playerBulletSpeed);

            if (Vector3.Distance(gameObject.transform.position, skyObject.transform.position) >= 13.5f)
            {
                ResetBullet();
            }
        }
    }

    /// <summary>
    /// Places the bullet at the spawn point and turns it so its local up points at the target,
    /// which is the direction Update moves it.
    /// </summary>
    public void ActivateBullet(Vector3 spawnPosition, Vector3 targetPosition)
    {
        //Set bullet location and orientation
        gameObject.transform.position = spawnPosition;
        gameObject.transform.rotation = Quaternion.LookRotation(Vector3.forward, targetPosition - gameObject.transform.position);

        isBulletActive = true;
    }

    public void ResetBullet()
    {
        //Reset bullet
        gameObject.transform.position = initialPosition;
        isBulletActive = false;
    }
}
