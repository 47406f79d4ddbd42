/*
 * Reports Steam as never initialized, since the getter always returns false; one instance per
 * GameObject.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class SteamManager : MonoBehaviour
{
    public static bool Initialized
    {
        get
        {
            return false;
        }
    }
}
