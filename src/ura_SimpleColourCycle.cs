using UnityEngine;
using UnityEngine.UI;

public class ura_SimpleColourCycle : MonoBehaviour
{
    public float colourVarianceRange;
    private Color startColour;

    // Start is called before the first frame update
    void Start()
    {
        startColour = gameObject.GetComponent<Text>().color;    
    }

    // Update is called once per frame
    void Update()
    {
        // Only positive offsets are added, so the text only ever gets brighter than its start
        // colour.
        float randomAlter = Random.Range (0.0f, colourVarianceRange);
        Color randomAlterCol = new Color (randomAlter,randomAlter,randomAlter,0);
        gameObject.GetComponent<Text>().color = startColour + randomAlterCol;
    }

}
