/*
 * Holds one public flag, isSpellActive, and no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Arc_Spell_Activation : MonoBehaviour {

    public bool isSpellActive;

}
