/*
 * Holds the colour sets that ww_Background_Manager picks from at random, each with a skin name and
 * five colours for the scene.
 */
using UnityEngine;

[System.Serializable]
public class ww_World_Attributes : PropertyAttribute{
    public string skinName;

    public Color background_Colour;
    public Color foreground_Colour;
    public Color player_Colour;
    public Color trail_Colour;
    public Color bonus_Colour;
}
public class ww_World_Database : MonoBehaviour
{
    public ww_World_Attributes[] backgroundElements;
}
