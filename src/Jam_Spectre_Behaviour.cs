using UnityEngine;

/// <summary>
/// Only the sprite is switched. isSpectreActive is never changed here.
/// </summary>
public class Jam_Spectre_Behaviour : MonoBehaviour
{
    public bool isSpectreActive;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Spectre_Appear()
    {
        GetComponent<SpriteRenderer>().enabled = true;
    }
    public void Spectre_Disappear()
    {
        GetComponent<SpriteRenderer>().enabled = false;
    }
}
