/*
 * Creates pooled copies of each prefab in Awake, so they exist before the Start methods of objects
 * loaded with the scene. Each kind is placed off screen in its own column, with x running from
 * -100 to -145 in steps of 5 and y equal to the copy's index. No collection is kept; each object
 * field holds only the last copy created. The bat, sentinel, swarm and liche copies also get
 * isPooled set on their Arc_Enemy_Attributes.
 */
using UnityEngine;

public class Arc_Object_Pool_Manager : MonoBehaviour {

    /// <summary>
    /// Each header groups three things: a pool size, a field holding the last instance created, and
    /// the prefab cloned.
    /// </summary>
    [Header("Player_Fireball")]
    public int playerFireball_Pool_Count;
    GameObject fireballObject;
    public GameObject fireballPrefab;

    [Header("Flamer_Fireball")]
    public int flamer_Fireball_Pool_Count;
    GameObject flame_Object;
    public GameObject flame_Prefab;

    [Header("Impact_Effect")]
    public int impactEffect_Pool_Count;
    GameObject impactEffect_Object;
    public GameObject impactEffect_Prefab;

    [Header("XP_Bonus")]
    public int xpBonus_Pool_Count;
    GameObject xpBonus_Object;
    public GameObject xpBonus_Prefab;

    [Header("Shield_Effect")]
    public int shieldEffect_Count;
    GameObject shield_Object;
    public GameObject shield_Prefab;

    [Header("Enemy_Bats")]
    public int bat_Pool_Count;
    GameObject bat_Object;
    public GameObject bat_Prefab;

    [Header("Enemy_Sentinels")]
    public int sentinel_Pool_Count;
    GameObject sentinel_Object;
    public GameObject sentinel_Prefab;

    [Header("Enemy_Totems")]
    public int totem_Pool_Count;
    GameObject totem_Object;
    public GameObject totem_Prefab;

    [Header("Enemy_Swarms")]
    public int swarm_Pool_Count;
    GameObject swarm_Object;
    public GameObject swarm_Prefab;

    [Header("Enemy_Liches")]
    public int liche_Pool_Count;
    GameObject liche_Object;
    public GameObject liche_Prefab;

    /// <summary>
    /// Counts come from the Inspector; a count of 0 or less creates nothing for that kind.
    /// </summary>
    void Awake() {

        //Create all pooled objects
        Create_Pool_Player_Fireballs(playerFireball_Pool_Count);
        Create_Pool_Flamer_Fireballs(flamer_Fireball_Pool_Count);
        Create_Pool_Impact_Effects(impactEffect_Pool_Count);
        Create_Pool_XP_Bonus(xpBonus_Pool_Count);
        Create_Pool_Shield(shieldEffect_Count);
        Create_Pool_Bats(bat_Pool_Count);
        Create_Pool_Sentinels(sentinel_Pool_Count);
        Create_Pool_Totems(totem_Pool_Count);
        Create_Pool_Swarms(swarm_Pool_Count);
        Create_Pool_Liches(liche_Pool_Count);

    }

    void Create_Pool_Player_Fireballs(int objectCount) {

        //Create objects to be pooled
        for(int i = 0; i < objectCount; i++) {
            // Example: a count of 3 places fireballs at (-100, 0), (-100, 1) and (-100, 2), and
            // the field is overwritten on each pass.
            fireballObject = Instantiate(fireballPrefab, new Vector3(-100f, (float)i, 0f), Quaternion.identity) as GameObject;
        }

    }

    void Create_Pool_Flamer_Fireballs(int objectCount) {

        for(int i = 0; i < objectCount; i++) {
            // The columns are 5 units apart in x, so pools of different kinds never share a
            // position, however large the counts are.
            flame_Object = Instantiate(flame_Prefab, new Vector3(-105f, (float)i, 0f), Quaternion.identity) as GameObject;
        }

    }

    void Create_Pool_Impact_Effects(int objectCount) {

        for(int i = 0; i < objectCount; i++) {
            impactEffect_Object = Instantiate(impactEffect_Prefab, new Vector3(-110f, (float)i, 0f), Quaternion.identity) as GameObject;
        }

    }

    void Create_Pool_XP_Bonus(int objectCount) {

        for(int i = 0; i < objectCount; i++) {
            xpBonus_Object = Instantiate(xpBonus_Prefab, new Vector3(-115f, (float)i, 0f), Quaternion.identity) as GameObject;
        }

    }

    void Create_Pool_Shield(int objectCount) {

        for(int i = 0; i < objectCount; i++) {
            shield_Object = Instantiate(shield_Prefab, new Vector3(-120f, (float)i, 0f), Quaternion.identity) as GameObject;
        }

    }

    void Create_Pool_Bats(int objectCount) {

        for(int i = 0; i < objectCount; i++) {
            bat_Object = Instantiate(bat_Prefab, new Vector3(-125f, (float)i, 0f), Quaternion.identity) as GameObject;
            // The bat prefab must carry Arc_Enemy_Attributes, or GetComponent returns null and
            // this assignment throws.
            bat_Object.GetComponent<Arc_Enemy_Attributes>().isPooled = true;
        }

    }

    void Create_Pool_Sentinels(int objectCount) {

        for(int i = 0; i < objectCount; i++) {
            sentinel_Object = Instantiate(sentinel_Prefab, new Vector3(-130f, (float)i, 0f), Quaternion.identity) as GameObject;
            sentinel_Object.GetComponent<Arc_Enemy_Attributes>().isPooled = true;
        }

    }

    void Create_Pool_Totems(int objectCount) {

        for(int i = 0; i < objectCount; i++) {
            // Totems are created the same way, but unlike bats, sentinels, swarms and liches, they
            // are not marked isPooled.
            totem_Object = Instantiate(totem_Prefab, new Vector3(-135f, (float)i, 0f), Quaternion.identity) as GameObject;
        }

    }

    void Create_Pool_Swarms(int objectCount) {

        for(int i = 0; i < objectCount; i++) {
            swarm_Object = Instantiate(swarm_Prefab, new Vector3(-140f, (float)i, 0f), Quaternion.identity) as GameObject;
            swarm_Object.GetComponent<Arc_Enemy_Attributes>().isPooled = true;
        }

    }

    void Create_Pool_Liches(int objectCount) {

        for(int i = 0; i < objectCount; i++) {
            liche_Object = Instantiate(liche_Prefab, new Vector3(-145f, (float)i, 0f), Quaternion.identity) as GameObject;
            liche_Object.GetComponent<Arc_Enemy_Attributes>().isPooled = true;
        }

    }

}
