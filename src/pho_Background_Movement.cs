/*
 * Slides the object left at scenery_MoveSpeed units per second and destroys it once x reaches -11.
 */
using UnityEngine;

public class pho_Background_Movement : MonoBehaviour {

    public float scenery_MoveSpeed;

	void Start () {
	
	}
	
	void Update () {
        transform.Translate(new Vector3(-1, 0, 0) * Time.deltaTime * scenery_MoveSpeed);

        if(transform.position.x <= -11)
        {
            Destroy(gameObject);
        }
	}
}
