using UnityEngine;

/// <summary>
/// Scrolls a background dune leftwards and wraps it back to the right edge with a new height, and a
/// new sprite unless tagged "dune-near".
/// </summary>
public class ln_Dune_Behaviour : MonoBehaviour
{
    public Sprite[] duneSpriteArray;

    public float duneMoveSpeed;
    public float duneMoveSpeedModifer_multiplier;

    public float spawnHighRange;
    public float spawnLowRange;

    int randomDune;

    // Start is called before the first frame update
    void Start()
    {
        // Don't change sprite if tagged as "dune-near"
        if (this.gameObject.tag != "dune-near")
        {
            // Set dune random sprite
            randomDune = Random.Range(0, duneSpriteArray.Length);
            // duneSpriteArray must hold at least one sprite for untagged dunes, or this index is
            // out of range.
            this.gameObject.GetComponent<SpriteRenderer>().sprite = duneSpriteArray[randomDune];
        }

        // Set dune spawn height
        Vector3 temp = this.transform.position;
        // Random.Range with floats includes both ends, so the height can equal spawnHighRange.
        temp.y = Random.Range(spawnLowRange, spawnHighRange);
        this.transform.position = temp;

        // Set dune randomized speed from mulitplier ranges
        duneMoveSpeed += Random.Range(-duneMoveSpeedModifer_multiplier, duneMoveSpeedModifer_multiplier);
    }

    // Update is called once per frame
    void Update()
    {
        // Dune movement
        this.transform.Translate(Vector3.left * Time.deltaTime * duneMoveSpeed);

        // When dune hits screen edge, reset dune position/sprite
        if (this.transform.position.x < -17f)
        {
            // Wrap happens at x < -17 and respawns at x = 17, so the 34-unit span must cover the
            // visible screen.
            DuneReset();
        }
    }

    /// <summary>
    /// Speed is randomised once in Start and not here, so each dune keeps its speed across wraps.
    /// </summary>
    void DuneReset()
    {
        // Don't change sprite if tagged as "dune-near"
        if (this.gameObject.tag != "dune-near")
        {
            // Set dune random sprite
            randomDune = Random.Range(0, duneSpriteArray.Length);
            this.gameObject.GetComponent<SpriteRenderer>().sprite = duneSpriteArray[randomDune];
        }

        // Reset dune position
        Vector3 temp = this.transform.position;
        // Only x and y are reset; z keeps the dune's depth layer.
        temp.x = 17f;
        temp.y = Random.Range(spawnLowRange, spawnHighRange);
        this.transform.position = temp;
    }
}
