/*
 * Serializable data for one virus level: its name, sprite, colour and activity multiplier.
 */
using UnityEngine;

[System.Serializable]
public class gv_VirusAttributes : PropertyAttribute
{
    public int virusLevel;
    public string virusName;
    public Sprite virusSprite;
    public Color virusColour;
    public float virusActivityMultiplier;
}
