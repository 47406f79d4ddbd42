/*
 * Runs the wave cycle as a state machine on waveStatus: inplay, then startnotification, scoring,
 * finishnotification and back to inplay. While in play it counts live enemies every 0.3 s and,
 * once no spawns remain, no enemies are alive and the planet survives, waits out wavePauseTimer
 * and opens the results panels. Scoring turns each remaining shot into score, then stamps four
 * moon slots; finishing raises the level and calls StartNextWave, which scales enemy parameters
 * and refills shots. ura_LaunchPlayerMissiles fires only while waveStatus is inplay.
 */
using UnityEngine;

public class ura_Wave_Controller : MonoBehaviour
{
    GameObject managerObject;
    GameObject planetObject;
    GameObject[] moonUIObject;

    public GameObject topNotificationObject;
    public GameObject bottomNotificationObject;

    public WaveStatus waveStatus;

    [Header("Wave Controls")]
    bool isWaveCompleted;
    public int wave_Level_Current;
    /// <summary>
    /// The live-enemy count is refreshed on this 0.3 s period, so currentNumberOfLiveEnemies can
    /// lag the field by up to that long.
    /// </summary>
    float enemyTotalCheckTimer = .3f;
    public int currentNumberOfLiveEnemies;
    /// <summary>
    /// Set to 1 s in StartNextWave; it counts down only while the wave-end conditions hold, giving
    /// a pause after the last enemy goes before results appear.
    /// </summary>
    float wavePauseTimer;
    /// <summary>
    /// Shared by the scoring and finish steps: the 1.25 s set after the last moon stamp is spent in
    /// WaveCompleteSequence_Finish, and the 0.75 s set there delays the first step of the next
    /// wave's scoring.
    /// </summary>
    float bonusPauseTimer = .5f;
    float audioDelayTimer = .2f;
    public float scoringPauseTimer;
    /// <summary>
    /// Index of the next moon slot to stamp, from 0 to 4; moonUIObject must hold at least four
    /// entries.
    /// </summary>
    int tmpMoonCounter;

    /// <summary>
    /// Each parameter group has a _Start value, an _Upgrade step multiplied by the wave number, a
    /// _Max bound that stops further change, and a _Current value that the rest of the game reads.
    /// </summary>
    [Header("Wave Variables per Level")]
    public int wave_EnemyMissile_SpawnAmount_Start;                         public int wave_EnemyMissile_SpawnAmount_Upgrade;                           public int wave_EnemyMissile_SpawnAmount_Max;                               public int wave_EnemyMissile_SpawnAmount_Current;           public int wave_EnemyMissile_SpawnAmount_Remaining;
    public float wave_EnemyMissile_ReloadTime_Start;                        public float wave_EnemyMissile_ReloadTime_Upgrade;                          public float wave_EnemyMissile_ReloadTime_Max;                              public float wave_EnemyMissile_ReloadTime_Current;
    public float wave_EnemyMissile_MissileSpeed_Start;                      public float wave_EnemyMissile_MissileSpeed_Upgrade;                        public float wave_EnemyMissile_MissileSpeed_Max;                            public float wave_EnemyMissile_MissileSpeed_Current;
    public float wave_EnemyMissile_MissileSplitChance_Start;                public float wave_EnemyMissile_MissileSplitChance_Upgrade;                  public float wave_EnemyMissile_MissileSplitChance_Max;                      public float wave_EnemyMissile_MissileSplitChance_Current;
    public float wave_EnemyMissile_UFOSpawnChance_Start;                    public float wave_EnemyMissile_UFOSpawnChance_Upgrade;                      public float wave_EnemyMissile_UFOSpawnChance_Max;                          public float wave_EnemyMissile_UFOSpawnChance_Current;
    public float wave_EnemyMissile_UFOMoveSpeed_Start;                      public float wave_EnemyMissile_UFOMoveSpeed_Upgrade;                        public float wave_EnemyMissile_UFOMoveSpeed_Max;                            public float wave_EnemyMissile_UFOMoveSpeed_Current;

    // Start is called before the first frame update
    void Start()
    {
        // Current values start one step behind Start (reload one step the other way, as its bound
        // is checked the other way). Example with spawn Start 5, Upgrade 2, Max 20: Current
        // becomes 3, then StartNextWave(1) passes 3 < 20 and sets 5 + 2 × 1 = 7, so wave 1 already
        // includes one Upgrade.
        wave_EnemyMissile_SpawnAmount_Current = wave_EnemyMissile_SpawnAmount_Start - wave_EnemyMissile_SpawnAmount_Upgrade;
        wave_EnemyMissile_SpawnAmount_Remaining = wave_EnemyMissile_SpawnAmount_Current;
        wave_EnemyMissile_ReloadTime_Current = wave_EnemyMissile_ReloadTime_Start + wave_EnemyMissile_ReloadTime_Upgrade;
        wave_EnemyMissile_MissileSpeed_Current = wave_EnemyMissile_MissileSpeed_Start - wave_EnemyMissile_MissileSpeed_Upgrade;
        wave_EnemyMissile_MissileSplitChance_Current = wave_EnemyMissile_MissileSplitChance_Start - wave_EnemyMissile_MissileSplitChance_Upgrade;
        wave_EnemyMissile_UFOSpawnChance_Current = wave_EnemyMissile_UFOSpawnChance_Start - wave_EnemyMissile_UFOSpawnChance_Upgrade;
        wave_EnemyMissile_UFOMoveSpeed_Current = wave_EnemyMissile_UFOMoveSpeed_Start - wave_EnemyMissile_UFOMoveSpeed_Upgrade;

        managerObject = GameObject.FindWithTag("Managers");
        planetObject = GameObject.FindWithTag("planet");
        moonUIObject = GameObject.FindGameObjectsWithTag("MoonUI");

        wave_Level_Current = 1;
        StartNextWave(wave_Level_Current);
    }

    // Update is called once per frame
    void Update()
    {
        //current # of live enemies is based on if the enemy is active
        enemyTotalCheckTimer -= Time.deltaTime;
        if (enemyTotalCheckTimer <= 0f)
        {
            // The count restarts from zero on each refresh; enemy missiles count only when
            // missileActive is true, while every object found with the "ufo" tag counts with no
            // further check.
            currentNumberOfLiveEnemies = 0;

            GameObject[] tmpMissiles = GameObject.FindGameObjectsWithTag("missileEnemy");
            foreach (GameObject go in tmpMissiles)
            {
                if (go.GetComponent<ura_Enemy_Missile_Behaviour>().missileActive == true)
                {
                    currentNumberOfLiveEnemies++;
                }
            }

            GameObject[] tmpUFO = GameObject.FindGameObjectsWithTag("ufo");
            for (int counter = 0; counter < tmpUFO.Length; counter++)
            {
                //if ufo is in listing then there is one active
                currentNumberOfLiveEnemies++;
            }

            enemyTotalCheckTimer = .3f;
        }

        //if wave is playing, check # of enemies
        //if less or == to 0 then create wave notification popups 
        if (waveStatus == WaveStatus.inplay &&
            wave_EnemyMissile_SpawnAmount_Remaining <= 0 &&
            currentNumberOfLiveEnemies <= 0 &&
            !managerObject.GetComponent<ura_Gameplay_Manager>().isPlanetDestroyed)
        {
            // Reaching here needs all four conditions above; if any fails on a frame, the pause
            // stops counting down but keeps its remaining time.
            if (wavePauseTimer > 0f)
            {
                wavePauseTimer -= Time.deltaTime;
            }

            if (wavePauseTimer <= 0f && !isWaveCompleted)
            {
                // Achievement 30 needs shots at exactly zero when the wave ends.
                if (managerObject.GetComponent<ura_Gameplay_Manager>().shotsRemaining == 0)
                {
                    if (GameObject.FindWithTag("SteamManager") != null)
                    {
                        this.gameObject.GetComponent<achievement_Manager>().Update_Achievements(30); //wave end, no shots remaining
                    }
                }

                managerObject.GetComponent<ura_HUD_Manager>().UpdateWaveNotificationText(wave_Level_Current);
                // The status checks below are separate ifs, not else-ifs, so on this same frame
                // WaveCompleteSequence_Start runs and switches to scoring, and the scoring step
                // runs as well.
                waveStatus = WaveStatus.startnotification;
            }
        }

        //update panels to slide
        if(waveStatus == WaveStatus.startnotification)
        {
            WaveCompleteSequence_Start();
        }

        //score by transfering ammo into moons
        if (waveStatus == WaveStatus.scoring)
        {
            // Shots and moons are read again every frame, so each scoring step sees the decrement
            // made by the one before.
            int tmpShots = managerObject.GetComponent<ura_Gameplay_Manager>().shotsRemaining;
            int tmpMoons = managerObject.GetComponent<ura_Gameplay_Manager>().moonsRemaining;

            WaveCompleteSequence_Scoring(tmpShots, tmpMoons);
        }

        //update panels to slide back
        if (waveStatus == WaveStatus.finishnotification)
        {
            WaveCompleteSequence_Finish();
        }
    }

    void WaveCompleteSequence_Start()
    {
        topNotificationObject.GetComponent<ura_UI_Panel_Position_Toggle>().SlideInOutToggle();
        bottomNotificationObject.GetComponent<ura_UI_Panel_Position_Toggle>().SlideInOutToggle();
        
        //audio
        GameObject audioGO = GameObject.FindWithTag("AudioManager");
        AudioClip tmpClip = audioGO.GetComponent<ura_AudioList>().clipResultsUISlide;
        audioGO.GetComponent<AudioManager>().PlaySingle(tmpClip, false, 1f);

        waveStatus = WaveStatus.scoring;
    }

    /// <summary>
    /// Does one step each time bonusPauseTimer expires. Shots are converted first, 0.1 s apart.
    /// Moon stamps start only once shotsRemaining is zero or below. Then come four moon stamps,
    /// 0.5 s apart, with 1.25 s after the last one.
    /// </summary>
    void WaveCompleteSequence_Scoring(int shotCounter, int moonCounter)
    {
        // audioDelayTimer limits the ammo sound to once per 0.2 s, so with a step every 0.1 s
        // roughly every other shot is heard.
        bonusPauseTimer -= Time.deltaTime;
        audioDelayTimer -= Time.deltaTime;

        if(bonusPauseTimer <= 0f)
        {
            //ammo to moon
            if (shotCounter > 0)
            {
                //add score per ammo bonus for each deducted ammo
                managerObject.GetComponent<ura_Gameplay_Manager>().gameScore_Current += managerObject.GetComponent<ura_Gameplay_Manager>().scoreAmmoBonus;

                //reduce ammo and update UI
                managerObject.GetComponent<ura_Gameplay_Manager>().shotsRemaining--;
                // shotCounter - 1 equals the value just stored, since shotCounter was read before
                // the decrement.
                managerObject.GetComponent<ura_HUD_Manager>().RefreshAmmo_UI(shotCounter - 1);

                //audio
                if (audioDelayTimer <= 0f)
                {
                    GameObject audioGO = GameObject.FindWithTag("AudioManager");
                    AudioClip tmpClip = audioGO.GetComponent<ura_AudioList>().clipResultsScoreBonus;
                    audioGO.GetComponent<AudioManager>().PlaySingle(tmpClip, false, 1f);
                    audioDelayTimer = .2f;
                }

                bonusPauseTimer = .1f;

                // Keeps the stamps starting from slot 0; the moon block below needs shotCounter at
                // zero or below on entry, so the last shot and the first stamp fall on separate
                // steps.
                tmpMoonCounter = 0;
            }

            //moon linked to ui stamp 
            //if moon is present, stamp moon and add to game score
            //if not present (i.e. destroyed), draw stamp for missing moon
            //move to next stamp after bonus applied
            if (shotCounter <= 0 && tmpMoonCounter < 4)
            {                
                // The first moonsRemaining slots are stamped alive and score scoreMoonBonus, the
                // rest are stamped dead; the two checks are exact opposites, so each slot gets
                // one. Example: three moons left stamps slots 0 to 2 alive, adding 3 ×
                // scoreMoonBonus, and slot 3 dead.
                if (tmpMoonCounter < managerObject.GetComponent<ura_Gameplay_Manager>().moonsRemaining)
                {
                    //activate moon stamp
                    moonUIObject[tmpMoonCounter].GetComponent<ura_Moon_UI_Behaviour>().Colour_MoonIsAlive();

                    //audio
                    GameObject audioGO = GameObject.FindWithTag("AudioManager");
                    AudioClip tmpClip = audioGO.GetComponent<ura_AudioList>().clipResultsMoonStampPositive;
                    audioGO.GetComponent<AudioManager>().PlaySingle(tmpClip, false, 1f);

                    //add bonus per moon as per number this level
                    managerObject.GetComponent<ura_Gameplay_Manager>().gameScore_Current += managerObject.GetComponent<ura_Gameplay_Manager>().scoreMoonBonus;

                    //rising score UI
                    Vector3 tmpPosition = moonUIObject[tmpMoonCounter].GetComponent<RectTransform>().position;
                    managerObject.GetComponent<ura_HUD_Manager>().TriggerRisingScoreUI(tmpPosition, managerObject.GetComponent<ura_Gameplay_Manager>().scoreMoonBonus);
                }
                if (tmpMoonCounter >= managerObject.GetComponent<ura_Gameplay_Manager>().moonsRemaining)
                {
                    //deactivate moon stamp, i.e. moon is destroyed
                    moonUIObject[tmpMoonCounter].GetComponent<ura_Moon_UI_Behaviour>().Colour_MoonIsDead();

                    //audio
                    GameObject audioGO = GameObject.FindWithTag("AudioManager");
                    AudioClip tmpClip = audioGO.GetComponent<ura_AudioList>().clipResultsMoonStampNegative;
                    audioGO.GetComponent<AudioManager>().PlaySingle(tmpClip, false, 1f);
                }
                
                tmpMoonCounter++;
                if (tmpMoonCounter < 4)
                {
                    bonusPauseTimer = .5f;
                }
                else
                {
                    bonusPauseTimer = 1.25f; //extended timer as last moon and transition to finish sequence
                }
            }
            // The switch to finish happens on the same step as the fourth stamp; the 1.25 s wait
            // then runs in WaveCompleteSequence_Finish.
            if (shotCounter <= 0 && tmpMoonCounter == 4)
            {
                waveStatus = WaveStatus.finishnotification;
                tmpMoonCounter = 0;
            }
        }
    }

    void WaveCompleteSequence_Finish()
    {
        bonusPauseTimer -= Time.deltaTime;
        if (bonusPauseTimer <= 0f)
        {
            // Both achievements check moonsRemaining as it stands when the wave closes: 26 for
            // none left, 27 for all four.
            if(managerObject.GetComponent<ura_Gameplay_Manager>().moonsRemaining == 0)
            {
                if (GameObject.FindWithTag("SteamManager") != null)
                {
                    this.gameObject.GetComponent<achievement_Manager>().Update_Achievements(26); //all moons destroyed.
                }
            }

            if (managerObject.GetComponent<ura_Gameplay_Manager>().moonsRemaining == 4)
            {
                if (GameObject.FindWithTag("SteamManager") != null)
                {
                    this.gameObject.GetComponent<achievement_Manager>().Update_Achievements(27); //wave end, all moons remaining before start, no moons destroyed.
                }
            }

            wave_Level_Current++;
            // The level is raised before scaling, so finishing wave 1 sets up wave 2 with Upgrade
            // × 2.
            StartNextWave(wave_Level_Current);

            for (int counter = 0; counter < 4; counter++)
            {
                // Clears all four moon stamps for the next results screen.
                moonUIObject[counter].GetComponent<ura_Moon_UI_Behaviour>().Colour_MoonDisappears();
            }

            // Each SlideInOutToggle call here reverses the one made in WaveCompleteSequence_Start,
            // sliding the panels back.
            topNotificationObject.GetComponent<ura_UI_Panel_Position_Toggle>().SlideInOutToggle();
            bottomNotificationObject.GetComponent<ura_UI_Panel_Position_Toggle>().SlideInOutToggle();

            //audio
            GameObject audioGO = GameObject.FindWithTag("AudioManager");
            AudioClip tmpClip = audioGO.GetComponent<ura_AudioList>().clipResultsUISlide;
            audioGO.GetComponent<AudioManager>().PlaySingle(tmpClip, false, 1f);

            waveStatus = WaveStatus.inplay;
            // Delays the first scoring step of the next wave.
            bonusPauseTimer = .75f;
        }
    }

    void StartNextWave(int waveNumber)
    {
        //spawn
        if (wave_EnemyMissile_SpawnAmount_Current < wave_EnemyMissile_SpawnAmount_Max)
        {
            // The bound check uses the value from the previous wave, so the last increase can land
            // past Max; after that the value stays fixed. Example: Start 5, Upgrade 2, Max 20
            // gives 19 at wave 7, which passes 19 < 20 and becomes 5 + 2 × 8 = 21 for wave 8, then
            // stays 21.
            wave_EnemyMissile_SpawnAmount_Current = wave_EnemyMissile_SpawnAmount_Start + (wave_EnemyMissile_SpawnAmount_Upgrade * waveNumber);
        }

        //reload
        if (wave_EnemyMissile_ReloadTime_Current > wave_EnemyMissile_ReloadTime_Max)
        {
            // Reload uses the opposite check, changing only while it is above Max, with the same
            // one-step carry past the bound.
            wave_EnemyMissile_ReloadTime_Current = wave_EnemyMissile_ReloadTime_Start + (wave_EnemyMissile_ReloadTime_Upgrade * waveNumber);
        }

        //speed
        if (wave_EnemyMissile_MissileSpeed_Current < wave_EnemyMissile_MissileSpeed_Max)
        {
            wave_EnemyMissile_MissileSpeed_Current = wave_EnemyMissile_MissileSpeed_Start + (wave_EnemyMissile_MissileSpeed_Upgrade * waveNumber);
        }

        //split
        if (wave_EnemyMissile_MissileSplitChance_Current < wave_EnemyMissile_MissileSplitChance_Max)
        {
            wave_EnemyMissile_MissileSplitChance_Current = wave_EnemyMissile_MissileSplitChance_Start + (wave_EnemyMissile_MissileSplitChance_Upgrade * waveNumber);
        }

        //ufo
        if (wave_EnemyMissile_UFOSpawnChance_Current < wave_EnemyMissile_UFOSpawnChance_Max)
        {
            wave_EnemyMissile_UFOSpawnChance_Current = wave_EnemyMissile_UFOSpawnChance_Start + (wave_EnemyMissile_UFOSpawnChance_Upgrade * waveNumber);
        }

        //ufo speed
        if (wave_EnemyMissile_UFOMoveSpeed_Current < wave_EnemyMissile_UFOMoveSpeed_Max)
        {
            wave_EnemyMissile_UFOMoveSpeed_Current = wave_EnemyMissile_UFOMoveSpeed_Start + (wave_EnemyMissile_UFOMoveSpeed_Upgrade * waveNumber);
        }

        wave_EnemyMissile_SpawnAmount_Remaining = wave_EnemyMissile_SpawnAmount_Current;
        // Refills shots to the count of "ammoUI" objects every wave; unspent shots were already
        // turned into score during scoring.
        managerObject.GetComponent<ura_Gameplay_Manager>().ResetShotsRemaining();

        //update ammo UI
        int tmpShots = managerObject.GetComponent<ura_Gameplay_Manager>().shotsRemaining;
        managerObject.GetComponent<ura_HUD_Manager>().RefreshAmmo_UI(tmpShots);
        

        // The new wave needs one second of cleared field before its end is detected.
        wavePauseTimer = 1f;

        scoringPauseTimer = 2f;

        isWaveCompleted = false;
    }



    /// <summary>
    /// inplay is the first member, so it is the default value of waveStatus.
    /// </summary>
    public enum WaveStatus
    {
        //wave in game
        inplay,
        startnotification,

        //wave ending
        scoring,
        finishnotification
    }


}
