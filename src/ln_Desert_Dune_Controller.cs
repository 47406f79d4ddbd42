/*
 * Lays out three parallax dune layers from one prefab at startup: six far, five medium and eight
 * near dunes, spaced 5 units apart starting near x = -5. Each layer gets its own colour, tag,
 * name, base height and a z one unit lower than the layer behind it. Each layer also scales the
 * dune's own move speed by a different factor, so the layers drift at different rates.
 */
using UnityEngine;

public class ln_Desert_Dune_Controller : MonoBehaviour
{
	GameObject duneObject;
	public GameObject dunePrefab;

	public Sprite[] duneSprite_far;
	public Sprite duneSprite_near;

	public Color duneFarColour;
	public Color duneMediumColour;
	public Color duneNearColour;

	Vector3 duneSpawnPosition;

	// Start is called before the first frame update
	void Start ()
	{
		for (int i = 0; i < 6; i++) {
			// One offset j shifts both x and y, so each dune moves diagonally by up to half a
			// unit. For example, i = 2 and j = 0.3 gives (5.3, -1.7).
			float j = Random.Range (-0.5f, 0.5f);
			duneSpawnPosition = new Vector3 (-5 + i * 5 + j, -2 + j, gameObject.transform.position.z);
			// With the int overload the upper bound is excluded, so k is always a valid index into
			// duneSprite_far.
			int k = Random.Range (0, duneSprite_far.Length);
			duneObject = Instantiate(dunePrefab, duneSpawnPosition, Quaternion.identity);
			duneObject.GetComponent<SpriteRenderer>().sprite = duneSprite_far[k];
			duneObject.GetComponent<SpriteRenderer> ().color = duneFarColour;
			duneObject.tag = "dune-far";
			duneObject.name = "dune-far";
			// Scales the speed this instance got from the prefab: 0.4 for far, 0.6 for medium and
			// 0.8 for near dunes.
			duneObject.GetComponent<ln_Dune_Behaviour>().duneMoveSpeed *= 0.4f;
		}

		for (int i = 0; i < 5; i++) {
			float j = Random.Range (-0.5f, 0.5f);
			duneSpawnPosition = new Vector3 (-5 + i * 5 + j, -3 + j, gameObject.transform.position.z - 1);
			int k = Random.Range (0, duneSprite_far.Length);
			duneObject = Instantiate(dunePrefab, duneSpawnPosition, Quaternion.identity);
			duneObject.GetComponent<SpriteRenderer>().sprite = duneSprite_far[k];
			duneObject.GetComponent<SpriteRenderer> ().color = duneMediumColour;
			duneObject.tag = "dune-medium";
			duneObject.name = "dune-medium";
			duneObject.GetComponent<ln_Dune_Behaviour>().duneMoveSpeed *= 0.6f;
		}

		for (int i = 0; i < 8; i++) {
			float j = Random.Range (-0.5f, 0.5f);
			duneSpawnPosition = new Vector3 (-5 + i * 5 + j, -1 + j, gameObject.transform.position.z - 2);
			duneObject = Instantiate(dunePrefab, duneSpawnPosition, Quaternion.identity);
			// Near dunes all share one sprite, unlike the other layers, which pick at random from
			// the far array.
			duneObject.GetComponent<SpriteRenderer>().sprite = duneSprite_near;
			duneObject.GetComponent<SpriteRenderer> ().color = duneNearColour;
			duneObject.tag = "dune-near";
			duneObject.name = "dune-near";
			duneObject.GetComponent<ln_Dune_Behaviour>().duneMoveSpeed *= 0.8f;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}
