using UnityEngine;

public class ura_HUD_Border_Behaviour : MonoBehaviour
{
    public Vector3 initialPosition;

    // Start is called before the first frame update
    void Start()
    {
        initialPosition = gameObject.GetComponent<RectTransform>().position;
    }
}
