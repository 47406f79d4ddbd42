/*
 * Turns a left click into a player missile launch toward the clicked point, and builds the object
 * pools that launches and impacts draw from. Start creates one reticule, 10 missiles and 20
 * explosions parked off-screen; later code finds them again by tag, not through the fields, which
 * keep only the last instance made. A launch needs the wave to be in play and shots left, and
 * takes the first pooled missile whose missileActive is false.
 */
using UnityEngine;

public class ura_LaunchPlayerMissiles : MonoBehaviour
{
    GameObject managerObject;
    GameObject planetObject;

    GameObject reticuleObject;
    public GameObject reticulePrefab;

    GameObject missileObject;
    public GameObject missilePrefab;

    GameObject explosionObject;
    public GameObject explosionPrefab;

    private void Start()
    {
        this.managerObject = GameObject.FindWithTag("Managers");
        this.planetObject = GameObject.FindWithTag("planet");

        this.managerObject.GetComponent<ura_Gameplay_Manager>().ResetShotsRemaining();
        // These off-screen spots at x -100, -110 and -140 are where each pooled object starts; the
        // missile and explosion behaviours record that start position and return there on reset.
        this.reticuleObject = Instantiate(this.reticulePrefab, new Vector3(-100, 0, 0), Quaternion.identity);
        
        //missile
        for (int counter = 0; counter < 10; counter++)
        {
            this.missileObject = Instantiate(this.missilePrefab, new Vector3(-110, counter, 0), Quaternion.identity);
        }

        //explosion
        for (int counter = 0; counter < 20; counter++)
        {
            this.explosionObject = Instantiate(this.explosionPrefab, new Vector3(-140, counter, 0), Quaternion.identity);
        }
    }

    //if mouse is clicked and player is still able to launch a missile, create the missile and update shotsRemaining
    void Update()
    {
        if(this.managerObject.GetComponent<ura_Wave_Controller>().waveStatus == ura_Wave_Controller.WaveStatus.inplay && Input.GetMouseButtonDown(0) && this.managerObject.GetComponent<ura_Gameplay_Manager>().shotsRemaining > 0)
        {
            Vector3 tmpMousePosition = Input.mousePosition;
            // ScreenToWorldPoint needs a depth from the camera; 10 places the target that far in
            // front of it.
            tmpMousePosition.z = 10f;            
            Vector3 tmpTargetPosition = Camera.main.ScreenToWorldPoint(tmpMousePosition);

            //if mouse, set the target reticule
            this.reticuleObject.transform.position = tmpTargetPosition;
            this.reticuleObject.GetComponent<ura_Reticule_Behaviour>().ActivateReticule();

            //targeting Audio
            GameObject audioGO = GameObject.FindWithTag("AudioManager");
            AudioClip tmpClip = audioGO.GetComponent<ura_AudioList>().clipMissileFire;
            audioGO.GetComponent<AudioManager>().PlaySingle(tmpClip, false, 1f);
            
            //missile
            GameObject[] tmpMissiles = GameObject.FindGameObjectsWithTag("missilePlayer");
            // If all ten missiles are in flight the loop finds none, so the click still moves the
            // reticule and plays the sound but spends no ammo.
            for(int counter = 0; counter < tmpMissiles.Length; counter++)
            {
                if (tmpMissiles[counter].GetComponent<ura_Player_Missile_Behaviour>().missileActive == false)
                {
                    tmpMissiles[counter].GetComponent<ura_Player_Missile_Behaviour>().ActivateMissile(planetObject.transform.position, tmpTargetPosition);

                    //reduce ammo account upon launch
                    this.managerObject.GetComponent<ura_Gameplay_Manager>().shotsRemaining--;
                    this.managerObject.GetComponent<ura_HUD_Manager>().RefreshAmmo_UI(this.managerObject.GetComponent<ura_Gameplay_Manager>().shotsRemaining);

                    // Stops after one missile, so a click launches at most one shot.
                    break;
                }
            }
        }
    }

}
