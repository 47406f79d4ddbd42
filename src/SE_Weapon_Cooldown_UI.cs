/*
 * Recolours this object's Image: the idle colour when a weapon can fire again, the overheated
 * colour when it locks.
 */
using UnityEngine;
using UnityEngine.UI;

public class SE_Weapon_Cooldown_UI : MonoBehaviour
{
    public Color colour_Idle;
    public Color colour_Overheated;

    public void Weapon_Meter_Idle()
    {
        gameObject.GetComponent<Image>().color = colour_Idle;
    }

    public void Weapon_Meter_Overheat()
    {
        gameObject.GetComponent<Image>().color = colour_Overheated;
    }
}
