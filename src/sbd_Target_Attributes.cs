/*
 * One serializable entry describing a target kind: name, score value, speed, size, colour and
 * sprite, which sbd_Target_Behaviour copies from.
 */
using UnityEngine;

[System.Serializable]
public class sbd_Target_Attributes : PropertyAttribute
{
    public string target_Name;
    public int target_Value;
    public float target_Speed;
    public float target_Size;
    public Color target_Colour;
    public Sprite target_Sprite;
}
