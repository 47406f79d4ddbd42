using UnityEngine;

public class wcip_Attacker_Bullet_Behaviour : MonoBehaviour {

	public Color attacker_Bullet_Colour;
	public float attacker_Bullet_Speed;

	void Start () {

		//Set Bullet Colour
		gameObject.GetComponent<SpriteRenderer>().color = attacker_Bullet_Colour;
	}
	
	// Update is called once per frame
	void Update () {

		//Move Bullet In -Y Direction
		transform.Translate(0,-1 * Time.deltaTime * attacker_Bullet_Speed,0);

		//Destroy Offscreen Bullets
		if (transform.position.y <= -15) {
			// Bullets below y = -15 are treated as off screen and removed.
			DestroyBullet();
		}
	}

	//Destroy Bullet Prefab
	public void DestroyBullet () {
		Destroy(gameObject);
	}
}
