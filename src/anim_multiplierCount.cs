/*
 * Keeps a UI text pinned over a world-space sprite, and shows or hides it through the text's
 * alpha. Every frame, the sprite's world position is turned into viewport coordinates from 0 to 1.
 * These are recentred on 0 and scaled by the main camera's visible height, with x also scaled by
 * the Canvas aspect ratio.
 */
using UnityEngine;

public class anim_multiplierCount : MonoBehaviour
{

    public GameObject multiplierSprite;

    private void Update()
    {
        //find the world position of the multipler obj
        Vector3 tempMultPos = multiplierSprite.transform.position;
        //use that to find the viewport position
        Vector3 tempViewPos = Camera.main.WorldToViewportPoint(tempMultPos);

        //normalise the canvas pos
        RectTransform tempRectT = GameObject.Find("Canvas").GetComponent<RectTransform>();
        // The Canvas is found by name every frame, and its sizeDelta gives the width-to-height
        // ratio.
        float tempCanvasAspect = tempRectT.sizeDelta.x / tempRectT.sizeDelta.y;



        //make that position relative to the elastic height value
        float tempElHeight = Camera.main.orthographicSize * 2f;
        // For example, orthographic size 5 gives a height of 10, and viewport x 0.75 gives 7.5
        // minus 5, which is 2.5; times an aspect of 1.78 that is about 4.4.
        float xPos = (tempViewPos.x * tempElHeight - tempElHeight * 0.5f) * tempCanvasAspect;
        float yPos = (tempViewPos.y * tempElHeight - tempElHeight * 0.5f);
        Vector3 tempCanvasPos = new Vector3(xPos, yPos, 0);

        //change the screen position value
        GetComponent<RectTransform>().position = tempCanvasPos;
    }

    public void MakeMultiplier_Visible()
    {
        Debug.Log(gameObject.GetComponent<UnityEngine.UI.Text>().color);

        // Color is a struct, so the copy is changed and assigned back, and only alpha changes.
        Color tempMultCol = gameObject.GetComponent<UnityEngine.UI.Text>().color;
        tempMultCol.a = 1f;
        gameObject.GetComponent<UnityEngine.UI.Text>().color = tempMultCol;

        Debug.Log(gameObject.GetComponent<UnityEngine.UI.Text>().color);
    }

    public void MakeMultiplier_Invisible()
    {
        Debug.Log(gameObject.GetComponent<UnityEngine.UI.Text>().color);

        Color tempMultCol = gameObject.GetComponent<UnityEngine.UI.Text>().color;
        tempMultCol.a = 0f;
        gameObject.GetComponent<UnityEngine.UI.Text>().color = tempMultCol;

        Debug.Log(gameObject.GetComponent<UnityEngine.UI.Text>().color);
    }
}
