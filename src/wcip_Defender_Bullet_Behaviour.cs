using UnityEngine;

public class wcip_Defender_Bullet_Behaviour : MonoBehaviour {

	public Color defender_Bullet_Colour;
	public float bullet_MoveSpeed;

	void Start () {

		//Set Bullet Colour
		gameObject.GetComponent<SpriteRenderer>().color = defender_Bullet_Colour;
	}
	
	// Update is called once per frame
	void Update () {

		//Move Bullet In +Y Direction
		transform.Translate(0,1 * Time.deltaTime * bullet_MoveSpeed,0);

		//Destroy Offscreen Bullets
		if (transform.position.y >= 20) {
			DestroyBullet();
		}
	}

	//Destroy Bullet Prefab
	public void DestroyBullet () {
		Destroy(gameObject);
	}
}
