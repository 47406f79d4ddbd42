/*
 * Inspector-filled list of target kinds; each new target picks one at random in its Start.
 */
using UnityEngine;

public class sbd_Target_Database : MonoBehaviour
{
    public sbd_Target_Attributes[] targetElements;
}
