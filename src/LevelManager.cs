/*
 * Runs a mission-based level: Start reads the saved mission from the PlayerPrefs key "Missionrs",
 * which defaults to "M1", and combines it with the MadLevel argument "M1" or "M2" to switch on
 * that mission's animals, fighters, innocents, target labels and image. Each frame Update counts
 * the level timer down, drives the health and fuel bars and the shared warning panel, and starts
 * the fail sequence once health or time runs out. It then turns each hit flag it finds false into
 * one step of one of three counters. When all three counters reach the mission's thresholds, it
 * plays the win sound, adds the reward, saves TotalScore and advances "Missionrs". The bool m2var
 * flips at each mission's one-time setup, so the next mission's block, which runs later in the
 * same Update call, performs its setup exactly once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
/// <summary>
/// The inspector arrays must hold at least the counts the code indexes: 12 WildAnimal, 20 Fighters,
/// 16 Innocents, 7 Images, 28 targettext and 9 Canvases, because house2 uses Canvases[8]; a shorter
/// array throws IndexOutOfRangeException at the first loop that passes its end.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public bool isBusy;
    public Text Screentext;

    public Text CongLevelscore;

    public Text LevelscorePause;

    public Text pauseTotalscoretext;

    public Text faillevelscoretext;

    public Text CongTotalscore;

    public Text Failtotalscore;

    /// <summary>
    /// Indices 0 to 6 are the headers of missions M1 to M7, and from 7 on each mission owns a
    /// triple for targets, targets1 and targets2 at 7 + 3 × (n − 1): M1 uses 7–9, M2 10–12, and M7
    /// 25–27.
    /// </summary>
    public Text[] targettext;

    public static int score;
    public string BonusesName = "Coins";
    public Alignment scoreAlignment;
    public bool EnableScoreText;
    public float rightOffset;
    public float bottomOffset;

    public bool EnableBonuses;
    public static int bonuses;
    public bool EnableBonusesPicture;
    public Texture2D BonusesPicture;
    public Alignment bonusesAlignment;

    public bool EnableTransferToNextLevelByScore;
    public int NecessaryScore;
    public bool ShowNecessaryScore;
    public bool DeleteScoreAfterLevel;

    public bool EnableTransferToNextLevelByBonuses;
    public int NecessaryAmountOfBonuses;
    public bool ShowNecessaryAmountOfBonuses;
    public bool DeleteBonusesAfterLevel;
    bool levelfailed = false;

    bool completed = false;

    public bool IncludeZeroLife;

    public bool EnableLives = true;

    public bool EachLevelTheSameAmountOfLives;

    /// <summary>
    /// Copied into the static lives at every Start, so each scene begins with this count.
    /// </summary>
    public int StartAmountOfLives = 3;

    public bool ShowAmountOfLives;

    public Alignment LivesAlignment;

    public bool EnableLifePicture;
    public Texture2D LifePicture;
    public float timebomb = 50f;
    /// <summary>
    /// Seconds left in the level; Start sets 150, Update subtracts Time.deltaTime while it is above
    /// zero, and Updatehealths adds to it.
    /// </summary>
    float timeRemaining = 0.0f;
    /// <summary>
    /// Example of the fuel ratio: 75 seconds left of 150 gives 75 / 150 = 0.5; time added by
    /// Updatehealths can push the ratio above 1, which Scrollbar.size clamps to 1.
    /// </summary>
    public float totalTime = 0.0f;
    public Scrollbar fuel;
    /// <summary>
    /// Health bar; every write except Start's first one divides PlayerHealth by 100, so 100 health
    /// fills it and 40 shows 0.4.
    /// </summary>
    public Scrollbar bar;
    float timeConsumed;
    public float slowtimeallowed;

    public bool EnableHealthPictures;
    public Texture2D HealthPicture;
    public Vector2 HealthPictureSize;

    public int PlayerStartHealth = 100;
    public int PlayerMaxHealth = 100;

    public AudioClip CollectingBonusSound;

    string LevelName = string.Empty;

    public bool EnableGameObjectInActiveCheckPoint;
    public string GameObjectName;

    public string MenuScene;
    public string[] LevelScenes;
    public string GameOverScene;


    /// <summary>
    /// Parity flag for mission setup: the setups of M1, M3, M5 and M7 run only while it is true and
    /// set it false, and those of M2, M4, M6 and M8 run only while it is false and set it true.
    /// Because it starts true, a saved odd mission repeats its setup on the first frame after
    /// Start's, while a saved even mission keeps only Start's setup.
    /// </summary>
    bool m2var = true;
    /// <summary>
    /// Copy of prevScore that the TotalScore key receives; UpdateScr keeps the two equal.
    /// </summary>
    public int scorePoints = 0;
    /// <summary>
    /// Running total on screen: the saved TotalScore plus every UpdateScr amount during this scene.
    /// </summary>
    public int prevScore = 0;
    public int levelScore = 0;

    /// <summary>
    /// UpdateTarget, UpdateTarget1 and UpdateTarget2 add to the three per-mission counters that
    /// Update compares with the mission's thresholds and shows in the mission's targettext triple;
    /// a negative count lowers them.
    /// </summary>
    public void UpdateTarget(int count)
    {
        targets = targets + count;
    }
    public void UpdateTarget1(int count)
    {
        targets1 = targets1 + count;
    }
    public void UpdateTarget2(int count)
    {
        targets2 = targets2 + count;
    }

    public static int playerH = 0; 				// player health
    public static int playerMH = 0;	 				// player maximun health
    public static Transform last_CP; 				// transform last checkpoint
    public static bool enableGOinCP = false;			// enable game object in Checkpoints
    public static string GOinCPName = "";				// name of the game object in Checkpoints
    /// <summary>
    /// Static, so it keeps its value across scene loads until Start resets it to
    /// StartAmountOfLives.
    /// </summary>
    public static int lives=3;
    public GameObject OurPlayer;
    /// <summary>
    /// Static copy of MenuScene made in Awake, readable without a reference to this component.
    /// </summary>
    public static string main_menu;
    /// <summary>
    /// Counters of the current mission; each mission's setup resets all three to 0 before counting
    /// starts.
    /// </summary>
    public int targets = 0;
    public int targets1 = 0;
    public int targets2 = 0;
    public int totaltargets = 0;
    public GameObject target;
    /// <summary>
    /// One image per mission M1 to M7; M8 reuses index 6 in Start and hides it in Update.
    /// </summary>
    public GameObject[] Images;
    public int PlayerHealth = 0;
    public GameObject blodParticles;
    public GameObject BloodParticle;
    public static bool fly = true;
    /// <summary>
    /// Runs before Start, so unisc already holds MainMenu.unisc when Start decides whether to save
    /// the level name; main_menu and unisc are static and keep their values across scene loads.
    /// </summary>
    void Awake()
    {
        main_menu = MenuScene;
        unisc = MainMenu.unisc;
    }

    /// <summary>
    /// Cam1 is the play camera. Cam2 is the fail camera, which Update turns to face and orbit the
    /// player while it is enabled; FailSequence switches to it, and startM1 and startM2 switch
    /// back.
    /// </summary>
    public Camera Cam1, Cam2;
    /// <summary>
    /// Subtracts damage and redraws the bar: 100 − 25 = 75 gives size 0.75. The static playerH is
    /// left as it was, and Update's death and warning checks read playerH, not PlayerHealth.
    /// </summary>
    public void Updatehealth(int damage)
    {
        PlayerHealth = PlayerHealth - damage;
        bar.size = (float)PlayerHealth / 100;
    }
    /// <summary>
    /// Adds seconds to the timer, not to health: WinReward passes 30, and the fuel bar shows the
    /// larger value on the next frame; a negative argument shortens the time left.
    /// </summary>
    public void Updatehealths(float seconds)
    {
        timeRemaining = timeRemaining + seconds;
    }
    /// <summary>
    /// Adds amount and copies the result into playerH, so unlike Updatehealth the change reaches
    /// Update's death and warning checks; 60 + 20 = 80 gives bar size 0.8.
    /// </summary>
    public void Updatehealthrs(int amount)
    {
        PlayerHealth = PlayerHealth + amount;
        playerH = PlayerHealth;
        bar.size = (float)PlayerHealth / 100;
    }
    /// <summary>
    /// Resets per-scene state, restores the saved mission and total score, saves the level name for
    /// the menu, hides every roster object and label, then shows the ones for the current argument
    /// and mission. curMissions does not change inside the mission blocks, so at most one of them
    /// runs.
    /// </summary>
    void Start()
    {
        fly = true;
        levelfailed = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
           
        // Time.timeScale is global and survives scene loads, so this undoes the freeze that
        // FailSequence leaves behind.
        Time.timeScale = 1;
        // -1 is neither the win value 1 nor the fail value 0 that Update reacts to.
        levelDecsion = -1;
        // Mission progress is one key shared by both MadLevel arguments, so a mission reached
        // under "M1" is also the start mission under "M2"; a missing or empty value starts the
        // player at M1.
        curMissions = PlayerPrefs.GetString("Missionrs");
        if (string.IsNullOrEmpty(curMissions))
        {
            PlayerPrefs.SetString("Missionrs", "M1");
            curMissions = PlayerPrefs.GetString("Missionrs");
        }
        questSystem.SetActive(true);
        cfpp.SetActive(true);
            
        // Update counts a flag only while it is false, so setting every flag true here leaves no
        // hit pending at the start.
        goat = cow = sheep = human = horse = human = snake = elephant = cheetah = bear = tiger = lion = Wildhuman = HorseFighter = Dragon = true;

        Cam1.enabled = true;
        Cam2.enabled = false;
        // FindObjectOfType returns the first active PlayerController it finds, or null if the
        // scene has none.
        playercon = FindObjectOfType(typeof(PlayerController)) as PlayerController;

        // timeRemaining still holds its field value at this point; Update's first frame replaces
        // this with the ratio to totalTime.
        fuel.size = timeRemaining;
        // SetHealth on the next line overwrites this with the value scaled to 0..1.
        bar.size = PlayerHealth;
        SetHealth();
        // The three per-level counters start at zero in each scene; only prevScore carries the
        // saved total.
        pausescore = 0;
        congscore = 0;
        failscore = 0;
        playerH = PlayerHealth;

        // totaltargets holds whatever targets held when the scene started; totalTime takes the
        // time limit once it is set.
        totaltargets = targets;
        // The time limit is 150 seconds. The fuel bar divides by totalTime, which takes it.
        timeRemaining = 150;
        totalTime = timeRemaining;

        // The saved total is read before scorePoints takes it, as the missions below write
        // scorePoints back.
        prevScore = PlayerPrefs.GetInt("TotalScore");
        scorePoints = prevScore;


        // Fills all score labels once before the first frame; Update repeats this every frame.
        Setscore();
        // playerH took PlayerHealth a few lines up and now takes PlayerStartHealth, 100 by
        // default; this later value is what Update's checks see until something writes playerH
        // again.
        playerH = PlayerStartHealth;
        playerMH = PlayerMaxHealth;
        lives = StartAmountOfLives;
        // A started level is saved for the main menu: its Load reads unisc, and Choose Level
        // lists the ';'-joined names under unisc + "_lvls".
        if (!string.IsNullOrEmpty(unisc))
        {
            // The name of the scene now loaded, used as the saved level entry.
            LevelName = Application.loadedLevelName;
            PlayerPrefs.SetString(unisc, LevelName);
            string savedLevels = PlayerPrefs.GetString(unisc + "_lvls", string.Empty);
            // Splitting "A;B;" on ';' yields "A", "B" and a trailing empty entry, so the name is
            // matched whole and appended only once; an empty list gives a single empty entry, and
            // the name is stored as "Name;".
            if (System.Array.IndexOf(savedLevels.Split(';'), LevelName) < 0)
            {
                PlayerPrefs.SetString(unisc + "_lvls", savedLevels + LevelName + ";");
            }
        }
        // s1 and s2 are fields reused as loop counters; the fixed bounds require each array to be
        // at least this long.
        for (s1 = 0; s1 < 12; s1++)
        {
            WildAnimal[s1].SetActive(false);
        }
        for (s2 = 0; s2 < 20; s2++)
        {
            Fighters[s2].SetActive(false);
        }
        for (int i = 0; i < 8; i++)
        {
            // Only the first eight canvases are turned off here; Canvases[8], which house2 uses,
            // keeps the state it has in the scene.
            Canvases[i].enabled = false;
        }
        for (int i = 0; i < 28; i++)
        {
            targettext[i].enabled = false;
        }
        for (int i = 0; i < 7; i++)
        {
            Images[i].SetActive(false);
        }
        for (int i = 0; i < 16; i++)
        {
            Innocents[i].SetActive(false);
        }
        // Canvases[3] is the one canvas shown in every mission.
        Canvases[3].enabled = true;
        // The MadLevel argument picks one of two rosters. Only "M1" and "M2" are handled: any
        // other value leaves the roster hidden here and in Update, while the timer and health
        // logic still run.
        if (MadLevelManager.MadLevel.arguments == "M1")
        {
            // Mission M1 shows all 16 innocents, the M1 header and its triple 7–9, and starts the
            // intro in startM1. The TotalScore write stores the value just read, as nothing has
            // been scored yet.
            if (curMissions == "M1")
            {
                for (int i = 0; i < 16; i++)
                {
                    Innocents[i].SetActive(true);
                }
                targettext[0].enabled = true;
                targettext[7].enabled = true;
                targettext[8].enabled = true;
                targettext[9].enabled = true;
                StartCoroutine(startM1());
                Images[0].SetActive(true);
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                PlayerPrefs.SetInt("TotalScore", scorePoints);
            }
            // M2 adds wild animals 0, 3, 7 and 9 and innocents 8–15.
            if (curMissions == "M2")
            {
                WildAnimal[0].SetActive(true);
                WildAnimal[3].SetActive(true);
                WildAnimal[7].SetActive(true);
                WildAnimal[9].SetActive(true);
                for (int i = 8; i < 16; i++)
                {
                    Innocents[i].SetActive(true);
                }
                targettext[1].enabled = true;
                targettext[0].enabled = false;
                targettext[10].enabled = true;
                targettext[11].enabled = true;
                targettext[12].enabled = true;
                Cam2.enabled = false;
                Cam1.enabled = true;
                StartCoroutine(startM1());
                Images[1].SetActive(true);
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                questSystem.SetActive(true);
                cfpp.SetActive(true);

                PlayerPrefs.SetInt("TotalScore", scorePoints);
            }
            // M3 shows wild animals 2 and 5 and fighters 5–13. No intro starts here, but for a
            // saved M3 the first-frame setup in Update starts startM1.
            if (curMissions == "M3")
            {
                WildAnimal[2].SetActive(true);
                WildAnimal[5].SetActive(true);
                for (s2 = 5; s2 < 14; s2++)
                {
                    Fighters[s2].SetActive(true);
                }
                Images[2].SetActive(true);
                Images[1].SetActive(false);
                targettext[1].enabled = false;
                targettext[2].enabled = true;
                targettext[13].enabled = true;
                targettext[14].enabled = true;
                targettext[15].enabled = true;

                targets = 0;
                targets1 = 0;
                targets2 = 0;
                PlayerPrefs.SetInt("TotalScore", scorePoints);
            }
            // Each upper loop bound is exclusive, so M4 shows fighters 0–4 and 14–18.
            if (curMissions == "M4")
            {
                StartCoroutine(startM1());
                Images[3].SetActive(true);
                targettext[2].enabled = false;
                targettext[3].enabled = true;
                targettext[16].enabled = true;
                targettext[17].enabled = true;
                targettext[18].enabled = true;
                WildAnimal[4].SetActive(true);
                WildAnimal[6].SetActive(true);
                WildAnimal[10].SetActive(true);
                WildAnimal[11].SetActive(true);
                for (s2 = 0; s2 < 5; s2++)
                {

                    Fighters[s2].SetActive(true);
                }
                for (s2 = 14; s2 < 19; s2++)
                {

                    Fighters[s2].SetActive(true);
                }
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                PlayerPrefs.SetInt("TotalScore", scorePoints);
            }
            // M5 uses the same fighters as M4, plus innocents 2, 4, 5 and 7.
            if (curMissions == "M5")
            {
                targettext[3].enabled = false;
                targettext[4].enabled = true;
                targettext[19].enabled = true;
                targettext[20].enabled = true;
                targettext[21].enabled = true;
                StartCoroutine(startM1());
                Images[4].SetActive(true);
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                for (s2 = 0; s2 < 5; s2++)
                {

                    Fighters[s2].SetActive(true);
                }
                for (s2 = 14; s2 < 19; s2++)
                {

                    Fighters[s2].SetActive(true);
                }
                Innocents[2].SetActive(true);
                Innocents[4].SetActive(true);
                Innocents[5].SetActive(true);
                Innocents[7].SetActive(true);
                PlayerPrefs.SetInt("TotalScore", scorePoints);
            }
            // Fighters 0–18, so index 19 stays hidden, plus innocents 8–15.
            if (curMissions == "M6")
            {
                targettext[4].enabled = false;
                targettext[5].enabled = true;
                targettext[22].enabled = true;
                targettext[23].enabled = true;
                targettext[24].enabled = true;
                StartCoroutine(startM1());
                Images[5].SetActive(true);
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                for (s2 = 0; s2 < 19; s2++)
                {
                    Fighters[s2].SetActive(true);
                }
                for (int i = 8; i < 16; i++)
                {
                    Innocents[i].SetActive(true);
                }
                PlayerPrefs.SetInt("TotalScore", scorePoints);
            }
            // M7 shows all 20 fighters; it counts only targets, shown on label 25.
            if (curMissions == "M7")
            {

                StartCoroutine(startM1());
                Images[6].SetActive(true);
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                for (s2 = 0; s2 < 20; s2++)
                {

                    Fighters[s2].SetActive(true);
                }
                targettext[5].enabled = false;
                targettext[6].enabled = true;
                targettext[25].enabled = true;
                targettext[26].enabled = true;
                targettext[27].enabled = true;
                PlayerPrefs.SetInt("TotalScore", scorePoints);

            }
            // M8 shows every roster object and uses startM2's intro on Canvases[7] instead of
            // Canvases[4]; it enables no target labels.
            if (curMissions == "M8")
            {
                StartCoroutine(startM2());
                Images[6].SetActive(true);
                for (s1 = 0; s1 < 12; s1++)
                {
                    WildAnimal[s1].SetActive(true);
                }
                for (s2 = 0; s2 < 20; s2++)
                {
                    Fighters[s2].SetActive(true);
                }

                for (int i = 0; i < 16; i++)
                {
                    Innocents[i].SetActive(true);
                }

                targets = 0;
                targets1 = 0;
                targets2 = 0;
                PlayerPrefs.SetInt("TotalScore", scorePoints);

            }
        }
        // Under argument "M2" the same missions use other rosters; from M5 on Start hides every
        // animal, fighter and innocent, so those missions begin with none of them.
        if (MadLevelManager.MadLevel.arguments == "M2")
        {
            // The bound here is 15, so innocent 15 stays hidden.
            if (curMissions == "M1")
            {
                for (int i = 0; i < 15; i++)
                {
                    Innocents[i].SetActive(true);
                }
                targettext[0].enabled = true;
                targettext[7].enabled = true;
                targettext[8].enabled = true;
                targettext[9].enabled = true;
                StartCoroutine(startM1());
                Images[0].SetActive(true);
                targets = 0;
                targets1 = 0;
                targets2 = 0;

                PlayerPrefs.SetInt("TotalScore", scorePoints);
            }
            if (curMissions == "M2")
            {
                for (int i = 0; i < 15; i++)
                {
                    Innocents[i].SetActive(true);
                }
                targettext[1].enabled = true;
                targettext[0].enabled = false;
                targettext[10].enabled = true;
                targettext[11].enabled = true;
                targettext[12].enabled = true;
                Cam2.enabled = false;
                Cam1.enabled = true;
                StartCoroutine(startM1());
                Images[1].SetActive(true);
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                questSystem.SetActive(true);
                cfpp.SetActive(true);

                PlayerPrefs.SetInt("TotalScore", scorePoints);
            }
            if (curMissions == "M3")
            {
                for (int i = 8; i < 16; i++)
                {
                    Innocents[i].SetActive(true);
                }
                for (s2 = 5; s2 < 14; s2++)
                {
                    Fighters[s2].SetActive(true);
                }
                Images[2].SetActive(true);
                Images[1].SetActive(false);
                targettext[2].enabled = true;

                targettext[13].enabled = true;
                targettext[14].enabled = true;
                targettext[15].enabled = true;
                targettext[1].enabled = false;
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                PlayerPrefs.SetInt("TotalScore", scorePoints);
            }
            // M4 here shows fighters 5–8 and 19 plus innocents 2 and 7.
            if (curMissions == "M4")
            {
                StartCoroutine(startM1());
                Images[3].SetActive(true);
                targettext[3].enabled = true;
                targettext[2].enabled = false;
                targettext[16].enabled = true;
                targettext[17].enabled = true;
                targettext[18].enabled = true;

                for (s2 = 5; s2 < 9; s2++)
                {

                    Fighters[s2].SetActive(true);
                }
                for (s2 = 19; s2 < 20; s2++)
                {

                    Fighters[s2].SetActive(true);
                }
                Innocents[2].SetActive(true);
                Innocents[7].SetActive(true);
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                PlayerPrefs.SetInt("TotalScore", scorePoints);
            }
            if (curMissions == "M5")
            {
                targettext[4].enabled = true;
                targettext[19].enabled = true;
                targettext[20].enabled = true;
                targettext[21].enabled = true;
                targettext[3].enabled = false;
                StartCoroutine(startM1());
                Images[4].SetActive(true);
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                for (s1 = 0; s1 < 12; s1++)
                {
                    WildAnimal[s1].SetActive(false);
                }
                for (s2 = 0; s2 < 20; s2++)
                {
                    Fighters[s2].SetActive(false);
                }

                for (int i = 0; i < 16; i++)
                {
                    Innocents[i].SetActive(false);
                }
                PlayerPrefs.SetInt("TotalScore", scorePoints);
            }
            if (curMissions == "M6")
            {
                targettext[5].enabled = true;
                targettext[22].enabled = true;
                targettext[23].enabled = true;
                targettext[24].enabled = true;
                targettext[4].enabled = false;
                StartCoroutine(startM1());
                Images[5].SetActive(true);
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                for (s1 = 0; s1 < 12; s1++)
                {
                    WildAnimal[s1].SetActive(false);
                }
                for (s2 = 0; s2 < 20; s2++)
                {
                    Fighters[s2].SetActive(false);
                }
                for (int i = 0; i < 16; i++)
                {
                    Innocents[i].SetActive(false);
                }
                PlayerPrefs.SetInt("TotalScore", scorePoints);
            }
            if (curMissions == "M7")
            {
                targettext[6].enabled = true;
                targettext[25].enabled = true;
                targettext[26].enabled = true;
                targettext[27].enabled = true;
                targettext[5].enabled = false;

                StartCoroutine(startM1());
                Images[6].SetActive(true);
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                for (s1 = 0; s1 < 12; s1++)
                {
                    WildAnimal[s1].SetActive(false);
                }
                for (s2 = 0; s2 < 20; s2++)
                {
                    Fighters[s2].SetActive(false);
                }
                for (int i = 0; i < 16; i++)
                {
                    Innocents[i].SetActive(false);
                }
                PlayerPrefs.SetInt("TotalScore", scorePoints);
            }
            if (curMissions == "M8")
            {
                StartCoroutine(startM2());
                for (s1 = 0; s1 < 12; s1++)
                {
                    WildAnimal[s1].SetActive(false);
                }
                for (s2 = 0; s2 < 20; s2++)
                {
                    Fighters[s2].SetActive(false);
                }
                for (int i = 0; i < 16; i++)
                {
                    Innocents[i].SetActive(false);
                }
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                PlayerPrefs.SetInt("TotalScore", scorePoints);

            }
        }
    }
    /// <summary>
    /// Writes the running total to the HUD, pause, win and fail labels, and each per-level counter
    /// to its own panel. Example: a saved total of 200 and one WinReward show 250 in the total
    /// labels and 50 in each level label.
    /// </summary>
    public void Setscore()
    {
        Screentext.text = prevScore.ToString();
        pauseTotalscoretext.text = prevScore.ToString();
        CongTotalscore.text = prevScore.ToString();
        Failtotalscore.text = prevScore.ToString();
        LevelscorePause.text = pausescore.ToString();
        faillevelscoretext.text = failscore.ToString();
        CongLevelscore.text = congscore.ToString();
    }
    /// <summary>
    /// Float division maps health onto the bar: 45 gives 0.45, and values outside 0..100 end up
    /// clamped by the Scrollbar.
    /// </summary>
    public void SetHealth()
    {
        bar.size = PlayerHealth / 100f;
    }
    /// <summary>
    /// Marks the current MadLevel level completed in its profile and saves scorePoints as
    /// TotalScore; completed records that this ran.
    /// </summary>
    void MarkLevelCompleted()
    {
        MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
        PlayerPrefs.SetInt("TotalScore", scorePoints);
        completed = true;
    }
    /// <summary>
    /// Raises all three per-level counters and prevScore by scr, then copies prevScore into
    /// scorePoints so that the next TotalScore write saves it; nothing here writes PlayerPrefs.
    /// Example: prevScore 120 and scr 50 give 170 in both.
    /// </summary>
    public void UpdateScr(int scr)
    {
        pausescore = pausescore + scr;
        congscore = congscore + scr;
        failscore = failscore + scr;
        prevScore = prevScore + scr;
        scorePoints = prevScore;
    }
    public GameObject cfpp;
    /// <summary>
    /// The reward is applied at once; the ad call follows after 2 seconds of scaled time, so with
    /// Time.timeScale at 0 it waits until time resumes. Each start is separate: two starts add 100
    /// points and 60 seconds.
    /// </summary>
    IEnumerator WinReward()
    {
        UpdateScr(50);
        Updatehealths(30f);
        yield return new WaitForSeconds(2);
        allAds.appLovinAd();
    }
    /// <summary>
    /// Switches to the orbiting Cam2, waits 3 seconds, shows the fail canvas Canvases[0], freezes
    /// the game with Time.timeScale = 0 and calls allAds.unityAds. After the freeze Time.deltaTime
    /// is 0, so the timer and Cam2's orbit stop while Update keeps running.
    /// </summary>
    IEnumerator FailSequence()
    {
        Cam1.enabled = false;
        Cam2.enabled = true;
        yield return new WaitForSeconds(3);
        Canvases[0].enabled = true;
        Time.timeScale = 0;
        allAds.unityAds();
    }
    /// <summary>
    /// Stop runs first, so isPlaying is false and the branch runs on every call: the win clip
    /// restarts from the beginning at full volume and waitSeconds starts again.
    /// </summary>
    void Play_WIN()
    {
        audio.Stop();
        if (!audio.isPlaying)
        {
            audio.clip = soundwin;
            audio.volume = 1;
            audio.Play();
            StartCoroutine("waitSeconds");
        }
    }
    /// <summary>
    /// Same steps as Play_WIN with soundfail. waitSeconds is started by name, so renaming it breaks
    /// both calls at run time rather than at compile time.
    /// </summary>
    void Play_Fail()
    {
        audio.Stop();
        if (!audio.isPlaying)
        {
            audio.clip = soundfail;
            audio.volume = 1;
            audio.Play();
            StartCoroutine("waitSeconds");
        }
    }
    /// <summary>
    /// Holds soundPlayed true for 2 seconds of scaled time; when runs overlap, the first one to
    /// finish sets it back to false.
    /// </summary>
    IEnumerator waitSeconds()
    {
        soundPlayed = true;
        yield return new WaitForSeconds(2);
        soundPlayed = false;
    }
    public AudioClip soundwin, soundfail;
    /// <summary>
    /// Indices used here: 0 fail panel, 3 shown in every mission, 4 startM1 intro, 5 shared
    /// low-health and low-time warning, 6 house, 7 startM2 intro, 8 house2.
    /// </summary>
    public Canvas[] Canvases;
    public GameObject[] WildAnimal;
    /// <summary>
    /// Per-level score counters, raised together by UpdateScr and shown on the pause, fail and win
    /// panels.
    /// </summary>
    int pausescore = 0;
    int congscore = 0;
    int failscore = 0;
    int s2;
    int s3;
    int s1;
    int s4;
    Rect scoreR;
    string scoreT;
    Rect bonusesR;
    bool onceLoad;
    Rect livesR;
    /// <summary>
    /// Save-slot key copied from MainMenu.unisc in Awake; when it is null or empty, Start saves no
    /// level name.
    /// </summary>
    public static string unisc;
    /// <summary>
    /// Shows the mission intro on Canvases[4]; after 3 seconds it sets Time.timeScale to 1 and
    /// returns to Cam1, leaving Canvases[4] enabled. Start and Update can both start it for the
    /// same mission, and each run acts on its own.
    /// </summary>
    IEnumerator startM1()
    {
        Canvases[4].enabled = true;
        yield return new WaitForSeconds(3);
        Time.timeScale = 1;
        Cam2.enabled = false;
        Cam1.enabled = true;

    }
    /// <summary>
    /// Shows Canvases[6] for 5 seconds of scaled time, then hides it.
    /// </summary>
    IEnumerator house()
    {
        Canvases[6].enabled = true;
        yield return new WaitForSeconds(5);
        Canvases[6].enabled = false;

    }
    /// <summary>
    /// The same for Canvases[8], which Start does not switch off.
    /// </summary>
    IEnumerator house2()
    {
        Canvases[8].enabled = true;
        yield return new WaitForSeconds(5);
        Canvases[8].enabled = false;
    }
    /// <summary>
    /// The M8 intro: shows Canvases[7]; after 3 seconds it returns to Cam1, hides the canvas and
    /// sets Time.timeScale to 1.
    /// </summary>
    IEnumerator startM2()
    {
        Canvases[7].enabled = true;
        yield return new WaitForSeconds(3);
        Cam2.enabled = false;
        Cam1.enabled = true;
        Canvases[7].enabled = false;
        Time.timeScale = 1;

    }
    /// <summary>
    /// Hit flags that Update reads: false means one hit is pending, which Update adds to the
    /// counter the current mission ties to the flag before setting the flag true, so several hits
    /// of one kind within a frame count once. The same flag feeds different counters in different
    /// missions: under "M1", human is targets in M1 but targets2 in M2.
    /// </summary>
    [HideInInspector]
    public bool goat = false;
    [HideInInspector]
    public bool cow = false;
    [HideInInspector]
    public bool sheep = false;
    [HideInInspector]
    public bool horse = false;
    [HideInInspector]
    public bool human = false;
    [HideInInspector]
    public bool snake = false;
    [HideInInspector]
    public bool elephant = false;
    [HideInInspector]
    public bool cheetah = false;
    [HideInInspector]
    public bool bear = false;
    [HideInInspector]
    public bool tiger = false;
    [HideInInspector]
    public bool lion = false;
    [HideInInspector]
    public bool Wildhuman = false;
    [HideInInspector]
    public bool HorseFighter = false;
    [HideInInspector]
    public bool Dragon = false;
    /// <summary>
    /// True for two seconds after a win or fail sound starts; only waitSeconds sets it.
    /// </summary>
    bool soundPlayed = false;
    /// <summary>
    /// -1 after Start; Update sets 0 when health or time runs out, and reacts to 1 with WinReward
    /// and to 0 with FailSequence.
    /// </summary>
    public int levelDecsion;
    /// <summary>
    /// Mission key "M1" to "M8", read back from PlayerPrefs after every advance so it matches the
    /// saved value.
    /// </summary>
    public string curMissions;
    public GameObject questSystem;
    /// <summary>
    /// Indexed through the fixed ranges in Start and Update: 16 innocents and 20 fighters.
    /// </summary>
    public GameObject[] Innocents, Fighters;
    PlayerController playercon;



    public GameObject backgroundeffect;
    /// <summary>
    /// Each frame runs the camera orbit, the win and fail reactions, the bars and score labels, the
    /// health and time checks, and then the mission block for the current argument. Because the
    /// mission blocks come last, a win in the frame where time runs out still advances and saves
    /// the mission, and FailSequence starts on the next frame.
    /// </summary>
    void Update()
    {
        // Cam2 faces the player, then orbits it about the world Y axis at 5 degrees per second;
        // RotateAround turns the camera's orientation with its position, so it keeps facing the
        // pivot.
        if (Cam2.enabled)
        {
            Cam2.transform.LookAt(OurPlayer.transform.position);
            Cam2.transform.RotateAround(OurPlayer.transform.position, new Vector3(0, 1, 0), Time.deltaTime * 5);
        }

        if (levelDecsion == 1)
        {
            // levelDecsion == 1 restarts WinReward every frame it holds. Each run adds 50
            // points and 30 seconds.
            StartCoroutine(WinReward());
        }
        if (levelDecsion == 0)
        {

            // levelDecsion stays at 0 once set, so this guard starts the fail sequence only once.
            // Without it a new FailSequence would start every frame.
            if (levelfailed==false)
            {
                StartCoroutine(FailSequence());
            levelfailed = true;
            }
        }
        // SetHealth and the next line both set bar.size to PlayerHealth / 100.
        SetHealth();
        bar.size = (float)PlayerHealth / 100;
        Setscore();
        // Reads the static playerH. While it is 0 or less, Die is sent to the object tagged Player
        // on every frame, so such an object must exist, and levelDecsion is set to 0 each time.
        if (playerH <= 0)
        {

            GameObject.FindGameObjectWithTag("Player").SendMessage("Die");
            levelDecsion = 0;


        }
        // Shows the warning for health 16 to 20 and hides it above 20; at 15 or below this check
        // leaves the panel as it is.
        if (playerH <= 20 && playerH > 15)
        {
            Canvases[5].enabled = true;
            
        }
        else if (playerH > 20)
        {
            Canvases[5].enabled = false;

        }
        // At 60 frames per second each frame removes about 0.0167 seconds; once the value reaches
        // 0 or less it stops changing, so the fail condition below stays true.
        if (timeRemaining > 0)
        {
            timeRemaining -= Time.deltaTime;
            fuel.size = timeRemaining / totalTime;
        }
        timeConsumed = totalTime - timeRemaining;
        // Canvases[5] is the shared warning panel. Both the low-health check above and this
        // low-time check write to it, and the time check runs last in the frame. With more than 15
        // seconds left, this check hides the panel only while health is above 20.
        if (timeRemaining <= 15 && timeRemaining > 10)
        {
            Canvases[5].enabled = true;

        }
        else if (timeRemaining > 15 && playerH > 20)
        {
            Canvases[5].enabled = false;

        }

        // Running out of time and running out of health set the same fail value.
        if (timeRemaining <= 0)
        {
            levelDecsion = 0;
        }
        #region M1
        // The mission ifs are separate, so when one block advances curMissions, the next block
        // runs in the same call: its setup resets the counters and flips m2var, which makes each
        // win fire once.
        if (MadLevelManager.MadLevel.arguments == "M1")
        {

            if (curMissions == "M1")
            {
                // First-frame setup for M1, since m2var starts true: innocents 0–14 are shown and
                // the counters zeroed, repeating most of Start's M1 setup.
                if (m2var == true)
                {
                    for (int i = 0; i < 15; i++)
                    {
                        Innocents[i].SetActive(true);
                    }
                    targets = 0;
                    targets1 = 0;
                    targets2 = 0;
                    questSystem.SetActive(true);
                    cfpp.SetActive(true);
                    m2var = false;
                }
                // The labels are re-enabled and refreshed from the counters on every frame.
                targettext[0].enabled = true;
                targettext[7].enabled = true;
                targettext[8].enabled = true;
                targettext[9].enabled = true;
                targettext[7].text = targets.ToString();
                targettext[8].text = targets1.ToString();
                targettext[9].text = targets2.ToString();

                // Pending hits: human counts toward targets, goat toward targets1, horse toward
                // targets2.
                if (human == false)
                {
                    UpdateTarget(1);
                    human = true;
                }
                if (goat == false)
                {
                    UpdateTarget1(1);
                    goat = true;
                }
                if (horse == false)
                {
                    UpdateTarget2(1);
                    horse = true;
                }

                if (curMissions == "M1")
                {
                    // Win needs at least one of each. & on bools evaluates all three sides and
                    // gives the same result as &&.
                    if (targets >= 1 & targets1 >= 1 & targets2 >= 1)
                    {
                        Play_WIN();
                        StartCoroutine(WinReward());
                        PlayerPrefs.SetInt("TotalScore", scorePoints);
                        PlayerPrefs.SetString("Missionrs", "M2");
                        curMissions = PlayerPrefs.GetString("Missionrs");
                    }
                }

            }
            // M2's setup runs while m2var is false, as M1 left it; lion, cheetah and human hits
            // count toward thresholds 1, 1 and 2.
            if (curMissions == "M2")
            {
                Images[1].SetActive(true);
                Images[0].SetActive(false);
                if (m2var == false)
                {
                    WildAnimal[0].SetActive(true);
                    WildAnimal[3].SetActive(true);
                    WildAnimal[7].SetActive(true);
                    WildAnimal[9].SetActive(true);
                    for (int i = 8; i < 15; i++)
                    {
                        Innocents[i].SetActive(true);
                    }
                    StartCoroutine(startM1());
                    targets = 0;
                    targets1 = 0;
                    targets2 = 0;
                    questSystem.SetActive(true);
                    cfpp.SetActive(true);

                    m2var = true;
                }
                targettext[1].enabled = true;
                targettext[0].enabled = false;
                targettext[10].enabled = true;
                targettext[11].enabled = true;
                targettext[12].enabled = true;

                targettext[10].text = targets.ToString();
                targettext[11].text = targets1.ToString();
                targettext[12].text = targets2.ToString();
                if (lion == false)
                {
                    UpdateTarget(1);
                    lion = true;
                }
                if (cheetah == false)
                {
                    UpdateTarget1(1);
                    cheetah = true;
                }
                if (human == false)
                {
                    UpdateTarget2(1);
                    human = true;
                }
                if (curMissions == "M2")
                {
                    if (targets >= 1 & targets1 >= 1 & targets2 >= 2)
                    {
                        StartCoroutine(WinReward());
                        PlayerPrefs.SetInt("TotalScore", scorePoints);
                        Play_WIN();
                        PlayerPrefs.SetString("Missionrs", "M3");
                        curMissions = PlayerPrefs.GetString("Missionrs");
                    }
                }
            }
            // tiger, HorseFighter and Wildhuman hits, with thresholds 2, 2 and 2.
            if (curMissions == "M3")
            {
                Images[2].SetActive(true);
                Images[1].SetActive(false);
                if (m2var == true)
                {
                    WildAnimal[2].SetActive(true);
                    WildAnimal[5].SetActive(true);

                    for (s2 = 5; s2 < 14; s2++)
                    {
                        Fighters[s2].SetActive(true);
                    }
                    StartCoroutine(startM1());
                    targets = 0;
                    targets1 = 0;
                    targets2 = 0;
                    questSystem.SetActive(true);
                    cfpp.SetActive(true);

                    m2var = false;
                }
                targettext[1].enabled = false;
                targettext[2].enabled = true;

                targettext[13].enabled = true;
                targettext[14].enabled = true;
                targettext[15].enabled = true;
                targettext[13].text = targets.ToString();
                targettext[14].text = targets1.ToString();
                targettext[15].text = targets2.ToString();
                if (tiger == false)
                {
                    UpdateTarget(1);
                    tiger = true;
                }
                if (HorseFighter == false)
                {
                    UpdateTarget1(1);
                    HorseFighter = true;
                }
                if (Wildhuman == false)
                {
                    UpdateTarget2(1);
                    Wildhuman = true;
                }
                if (curMissions == "M3")
                {
                    if (targets >= 2 & targets1 >= 2 & targets2 >= 2)
                    {
                        StartCoroutine(WinReward());
                        Play_WIN();
                        PlayerPrefs.SetInt("TotalScore", scorePoints);
                        PlayerPrefs.SetString("Missionrs", "M4");
                        curMissions = PlayerPrefs.GetString("Missionrs");
                    }
                }
            }
            // bear, Wildhuman and snake hits, with thresholds 2, 2 and 2; Wildhuman moves from
            // targets2 in M3 to targets1 here.
            if (curMissions == "M4")
            {
                Images[3].SetActive(true);
                Images[2].SetActive(false);
                if (m2var == false)
                {
                    WildAnimal[1].SetActive(true);
                    WildAnimal[8].SetActive(true);
                    WildAnimal[10].SetActive(true);
                    WildAnimal[11].SetActive(true);
                    for (s2 = 0; s2 < 5; s2++)
                    {

                        Fighters[s2].SetActive(true);
                    }
                    for (s2 = 14; s2 < 19; s2++)
                    {

                        Fighters[s2].SetActive(true);
                    }
                    StartCoroutine(startM1());
                    targets = 0;
                    targets1 = 0;
                    targets2 = 0;
                    questSystem.SetActive(true);
                    cfpp.SetActive(true);

                    m2var = true;
                }
                targettext[2].enabled = false;
                targettext[3].enabled = true;
                targettext[16].enabled = true;
                targettext[17].enabled = true;
                targettext[18].enabled = true;
                targettext[16].text = targets.ToString();
                targettext[17].text = targets1.ToString();
                targettext[18].text = targets2.ToString();
                if (bear == false)
                {
                    UpdateTarget(1);
                    bear = true;
                }
                if (Wildhuman == false)
                {
                    UpdateTarget1(1);
                    Wildhuman = true;
                }
                if (snake == false)
                {
                    UpdateTarget2(1);
                    snake = true;
                }
                if (curMissions == "M4")
                {
                    if (targets >= 2 & targets1 >= 2 & targets2 >= 2)
                    {

                        StartCoroutine(WinReward());
                        Play_WIN();
                        PlayerPrefs.SetInt("TotalScore", scorePoints);
                        PlayerPrefs.SetString("Missionrs", "M5");
                        curMissions = PlayerPrefs.GetString("Missionrs");
                    }
                }
            }
            // Wildhuman, sheep and cow hits, with thresholds 3, 2 and 2.
            if (curMissions == "M5")
            {
                Images[4].SetActive(true);
                Images[3].SetActive(false);
                if (m2var == true)
                {
                    for (s2 = 0; s2 < 5; s2++)
                    {

                        Fighters[s2].SetActive(true);
                    }
                    for (s2 = 14; s2 < 19; s2++)
                    {

                        Fighters[s2].SetActive(true);
                    }


                    Innocents[2].SetActive(true);
                    Innocents[4].SetActive(true);
                    Innocents[5].SetActive(true);
                    Innocents[7].SetActive(true);
                    StartCoroutine(startM1());
                    targets = 0;
                    targets1 = 0;
                    targets2 = 0;
                    cfpp.SetActive(true);

                    m2var = false;
                }
                targettext[3].enabled = false;
                targettext[4].enabled = true;
                targettext[19].enabled = true;
                targettext[20].enabled = true;
                targettext[21].enabled = true;
                targettext[19].text = targets.ToString();
                targettext[20].text = targets1.ToString();
                targettext[21].text = targets2.ToString();
                if (Wildhuman == false)
                {
                    UpdateTarget(1);
                    Wildhuman = true;
                }
                if (sheep == false)
                {
                    UpdateTarget1(1);
                    sheep = true;
                }
                if (cow == false)
                {
                    UpdateTarget2(1);
                    cow = true;
                }
                if (curMissions == "M5")
                {
                    if (targets >= 3 & targets1 >= 2 & targets2 >= 2)
                    {

                        StartCoroutine(WinReward());
                        Play_WIN();
                        PlayerPrefs.SetInt("TotalScore", scorePoints);
                        PlayerPrefs.SetString("Missionrs", "M6");
                        curMissions = PlayerPrefs.GetString("Missionrs");
                    }
                }
            }
            // HorseFighter, Wildhuman and human hits, with thresholds 3, 5 and 3.
            if (curMissions == "M6")
            {
                Images[5].SetActive(true);
                Images[4].SetActive(false);
                if (m2var == false)
                {
                    for (s2 = 0; s2 < 19; s2++)
                    {

                        Fighters[s2].SetActive(true);
                    }

                    for (int i = 8; i < 16; i++)
                    {
                        Innocents[i].SetActive(true);
                    }
                    StartCoroutine(startM1());
                    targets = 0;
                    targets1 = 0;
                    targets2 = 0;
                    questSystem.SetActive(true);
                    cfpp.SetActive(true);

                    m2var = true;
                }
                targettext[4].enabled = false;
                targettext[5].enabled = true;
                targettext[22].enabled = true;
                targettext[23].enabled = true;
                targettext[24].enabled = true;
                targettext[22].text = targets.ToString();
                targettext[23].text = targets1.ToString();
                targettext[24].text = targets2.ToString();
                if (HorseFighter == false)
                {
                    UpdateTarget(1);
                    HorseFighter = true;
                }
                if (Wildhuman == false)
                {
                    UpdateTarget1(1);
                    Wildhuman = true;
                }
                if (human == false)
                {
                    UpdateTarget2(1);
                    human = true;
                }
                if (curMissions == "M6")
                {
                    if (targets >= 3 & targets1 >= 5 & targets2 >= 3)
                    {

                        StartCoroutine(WinReward());
                        Play_WIN();
                        PlayerPrefs.SetInt("TotalScore", scorePoints);
                        PlayerPrefs.SetString("Missionrs", "M7");
                        curMissions = PlayerPrefs.GetString("Missionrs");
                    }
                }
            }
            // Only targets counts here, fed by Dragon, and a single hit wins.
            if (curMissions == "M7")
            {
                targettext[5].enabled = false;
                targettext[6].enabled = true;
                targettext[25].enabled = true;
                targettext[26].enabled = true;
                targettext[25].text = targets.ToString();
                Images[6].SetActive(true);
                Images[5].SetActive(false);
                if (m2var == true)
                {
                    for (s2 = 0; s2 < 20; s2++)
                    {

                        Fighters[s2].SetActive(true);
                    }
                    StartCoroutine(startM1());
                    targets = 0;
                    targets1 = 0;
                    targets2 = 0;
                    questSystem.SetActive(true);
                    cfpp.SetActive(true);

                    m2var = false;
                }
                if (Dragon == false)
                {
                    UpdateTarget(1);
                    Dragon = true;
                }
                if (curMissions == "M7")
                {
                    if (targets >= 1)
                    {

                        StartCoroutine(WinReward());
                        Play_WIN();
                        PlayerPrefs.SetInt("TotalScore", scorePoints);
                        PlayerPrefs.SetString("Missionrs", "M8");
                        curMissions = PlayerPrefs.GetString("Missionrs");
                    }
                }
            }

            // M8 sets up every roster object once and has no counting or win check, so the saved
            // mission stays M8.
            if (curMissions == "M8")
            {

                Images[6].SetActive(false);
                if (m2var == false)
                {
                    for (s1 = 0; s1 < 12; s1++)
                    {
                        WildAnimal[s1].SetActive(true);
                    }
                    for (s2 = 0; s2 < 20; s2++)
                    {
                        Fighters[s2].SetActive(true);
                    }

                    for (int i = 0; i < 16; i++)
                    {
                        Innocents[i].SetActive(true);
                    }

                    StartCoroutine(startM2());
                    targets = 0;
                    targets1 = 0;
                    targets2 = 0;
                    questSystem.SetActive(true);
                    cfpp.SetActive(true);

                    m2var = true;
                }


            }

        }
        #endregion
        #region M2
        // Same structure for argument "M2", with other flags, rosters and thresholds; from M4 on
        // each setup hides every animal, fighter and innocent, and M6 then shows innocent 8 again.
        if (MadLevelManager.MadLevel.arguments == "M2")
        {
            if (curMissions == "M1")
            {
                if (m2var == true)
                {
                    for (int i = 0; i < 15; i++)
                    {
                        Innocents[i].SetActive(true);
                    }
                    targets = 0;
                    targets1 = 0;
                    targets2 = 0;
                    questSystem.SetActive(true);
                    cfpp.SetActive(true);

                    m2var = false;
                }
                targettext[0].enabled = true;
                targettext[7].enabled = true;
                targettext[8].enabled = true;
                targettext[9].enabled = true;
                targettext[7].text = targets.ToString();
                targettext[8].text = targets1.ToString();
                targettext[9].text = targets2.ToString();

                if (human == false)
                {
                    UpdateTarget(1);
                    human = true;
                }
                if (goat == false)
                {
                    UpdateTarget1(1);
                    goat = true;
                }
                if (horse == false)
                {
                    UpdateTarget2(1);
                    horse = true;
                }

                if (curMissions == "M1")
                {
                    if (targets >= 1 & targets1 >= 1 & targets2 >= 1)
                    {
                        Play_WIN();
                        StartCoroutine(WinReward());
                        PlayerPrefs.SetInt("TotalScore", scorePoints);
                        PlayerPrefs.SetString("Missionrs", "M2");
                        curMissions = PlayerPrefs.GetString("Missionrs");
                    }
                }

            }
            // The labels are refreshed before the setup below, so on the setup frame they show the
            // old counts and show the zeros from the next frame on.
            if (curMissions == "M2")
            {
                Images[1].SetActive(true);
                Images[0].SetActive(false);

                targettext[1].enabled = true;
                targettext[0].enabled = false;
                targettext[10].enabled = true;
                targettext[11].enabled = true;
                targettext[12].enabled = true;

                targettext[10].text = targets.ToString();
                targettext[11].text = targets1.ToString();
                targettext[12].text = targets2.ToString();
                if (m2var == false)
                {
                    for (int i = 0; i < 15; i++)
                    {
                        Innocents[i].SetActive(true);
                    }
                    StartCoroutine(startM1());
                    targets = 0;
                    targets1 = 0;
                    targets2 = 0;
                    questSystem.SetActive(true);
                    cfpp.SetActive(true);

                    m2var = true;
                }
                // sheep, cow and human hits, with thresholds 2, 2 and 2.
                if (sheep == false)
                {
                    UpdateTarget(1);
                    sheep = true;
                }
                if (cow == false)
                {
                    UpdateTarget1(1);
                    cow = true;
                }
                if (human == false)
                {
                    UpdateTarget2(1);
                    human = true;
                }
                if (curMissions == "M2")
                {
                    if (targets >= 2 & targets1 >= 2 & targets2 >= 2)
                    {
                        StartCoroutine(WinReward());
                        PlayerPrefs.SetInt("TotalScore", scorePoints);
                        Play_WIN();
                        PlayerPrefs.SetString("Missionrs", "M3");
                        curMissions = PlayerPrefs.GetString("Missionrs");
                    }
                }
            }
            if (curMissions == "M3")
            {
                Images[2].SetActive(true);
                Images[1].SetActive(false);

                targettext[1].enabled = false;
                targettext[2].enabled = true;

                targettext[13].enabled = true;
                targettext[14].enabled = true;
                targettext[15].enabled = true;
                targettext[13].text = targets.ToString();
                targettext[14].text = targets1.ToString();
                targettext[15].text = targets2.ToString();
                if (m2var == true)
                {
                    for (int i = 8; i < 16; i++)
                    {
                        Innocents[i].SetActive(true);
                    }
                    for (s2 = 5; s2 < 14; s2++)
                    {
                        Fighters[s2].SetActive(true);
                    }
                    StartCoroutine(startM1());
                    targets = 0;
                    targets1 = 0;
                    targets2 = 0;
                    questSystem.SetActive(true);
                    cfpp.SetActive(true);

                    m2var = false;
                }
                // HorseFighter, Wildhuman and human hits, with thresholds 3, 3 and 3.
                if (HorseFighter == false)
                {
                    UpdateTarget(1);
                    HorseFighter = true;
                }
                if (Wildhuman == false)
                {
                    UpdateTarget1(1);
                    Wildhuman = true;
                }
                if (human == false)
                {
                    UpdateTarget2(1);
                    human = true;
                }
                if (curMissions == "M3")
                {
                    if (targets >= 3 & targets1 >= 3 & targets2 >= 3)
                    {
                        StartCoroutine(WinReward());
                        Play_WIN();
                        PlayerPrefs.SetInt("TotalScore", scorePoints);
                        PlayerPrefs.SetString("Missionrs", "M4");
                        curMissions = PlayerPrefs.GetString("Missionrs");
                    }
                }
            }
            if (curMissions == "M4")
            {
                targettext[2].enabled = false;
                targettext[3].enabled = true;
                targettext[16].enabled = true;
                targettext[17].enabled = true;
                targettext[18].enabled = true;
                targettext[16].text = targets.ToString();
                targettext[17].text = targets1.ToString();
                targettext[18].text = targets2.ToString();
                Images[3].SetActive(true);
                Images[2].SetActive(false);
                if (m2var == false)
                {
                    for (s1 = 0; s1 < 12; s1++)
                    {
                        WildAnimal[s1].SetActive(false);
                    }
                    for (s2 = 0; s2 < 20; s2++)
                    {
                        Fighters[s2].SetActive(false);
                    }
                    for (int i = 0; i < 16; i++)
                    {
                        Innocents[i].SetActive(false);
                    }
                    StartCoroutine(startM1());
                    targets = 0;
                    targets1 = 0;
                    targets2 = 0;
                    questSystem.SetActive(true);
                    cfpp.SetActive(true);

                    m2var = true;
                }
                // HorseFighter, Dragon and cow hits; one of each wins.
                if (HorseFighter == false)
                {
                    UpdateTarget(1);
                    HorseFighter = true;
                }
                if (Dragon == false)
                {
                    UpdateTarget1(1);
                    Dragon = true;
                }
                if (cow == false)
                {
                    UpdateTarget2(1);
                    cow = true;
                }
                if (curMissions == "M4")
                {
                    if (targets >= 1 & targets1 >= 1 & targets2 >= 1)
                    {

                        StartCoroutine(WinReward());
                        Play_WIN();
                        PlayerPrefs.SetInt("TotalScore", scorePoints);
                        PlayerPrefs.SetString("Missionrs", "M5");
                        curMissions = PlayerPrefs.GetString("Missionrs");
                    }
                }
            }
            if (curMissions == "M5")
            {
                targettext[3].enabled = false;
                targettext[4].enabled = true;
                targettext[19].enabled = true;
                targettext[20].enabled = true;
                targettext[21].enabled = true;
                targettext[19].text = targets.ToString();
                targettext[20].text = targets1.ToString();
                targettext[21].text = targets2.ToString();
                Images[4].SetActive(true);
                Images[3].SetActive(false);
                if (m2var == true)
                {
                    for (s1 = 0; s1 < 12; s1++)
                    {
                        WildAnimal[s1].SetActive(false);
                    }
                    for (s2 = 0; s2 < 20; s2++)
                    {
                        Fighters[s2].SetActive(false);
                    }
                    for (int i = 0; i < 16; i++)
                    {
                        Innocents[i].SetActive(false);
                    }
                    StartCoroutine(startM1());
                    targets = 0;
                    targets1 = 0;
                    targets2 = 0;
                    cfpp.SetActive(true);

                    m2var = false;
                }
                // Wildhuman, Dragon and cow hits, with thresholds 5, 1 and 2.
                if (Wildhuman == false)
                {
                    UpdateTarget(1);
                    Wildhuman = true;
                }
                if (Dragon == false)
                {
                    UpdateTarget1(1);
                    Dragon = true;
                }
                if (cow == false)
                {
                    UpdateTarget2(1);
                    cow = true;
                }
                if (curMissions == "M5")
                {
                    if (targets >= 5 & targets1 >= 1 & targets2 >= 2)
                    {

                        StartCoroutine(WinReward());
                        Play_WIN();
                        PlayerPrefs.SetInt("TotalScore", scorePoints);
                        PlayerPrefs.SetString("Missionrs", "M6");
                        curMissions = PlayerPrefs.GetString("Missionrs");
                    }
                }
            }
            if (curMissions == "M6")
            {
                targettext[4].enabled = false;
                targettext[5].enabled = true;
                targettext[22].enabled = true;
                targettext[23].enabled = true;
                targettext[24].enabled = true;
                targettext[22].text = targets.ToString();
                targettext[23].text = targets1.ToString();
                targettext[24].text = targets2.ToString();
                Images[5].SetActive(true);
                Images[4].SetActive(false);
                if (m2var == false)
                {
                    for (s1 = 0; s1 < 12; s1++)
                    {
                        WildAnimal[s1].SetActive(false);
                    }
                    for (s2 = 0; s2 < 20; s2++)
                    {
                        Fighters[s2].SetActive(false);
                    }
                    for (int i = 0; i < 16; i++)
                    {
                        Innocents[i].SetActive(false);
                    }
                    // The only roster object visible in this M6 after everything is hidden.
                    Innocents[8].SetActive(true);
                    StartCoroutine(startM1());
                    targets = 0;
                    targets1 = 0;
                    targets2 = 0;
                    questSystem.SetActive(true);
                    cfpp.SetActive(true);

                    m2var = true;
                }
                // horse, goat and human hits, with thresholds 1, 1 and 2.
                if (horse == false)
                {
                    UpdateTarget(1);
                    horse = true;
                }
                if (goat == false)
                {
                    UpdateTarget1(1);
                    goat = true;
                }
                if (human == false)
                {
                    UpdateTarget2(1);
                    human = true;
                }
                if (curMissions == "M6")
                {
                    if (targets >= 1 & targets1 >= 1 & targets2 >= 2)
                    {

                        StartCoroutine(WinReward());
                        Play_WIN();
                        PlayerPrefs.SetInt("TotalScore", scorePoints);
                        PlayerPrefs.SetString("Missionrs", "M7");
                        curMissions = PlayerPrefs.GetString("Missionrs");
                    }
                }
            }
            if (curMissions == "M7")
            {
                targettext[5].enabled = false;
                targettext[6].enabled = true;
                targettext[25].enabled = true;
                targettext[26].enabled = true;
                targettext[25].text = targets.ToString();
                Images[6].SetActive(true);
                Images[5].SetActive(false);
                if (m2var == true)
                {
                    for (s1 = 0; s1 < 12; s1++)
                    {
                        WildAnimal[s1].SetActive(false);
                    }
                    for (s2 = 0; s2 < 20; s2++)
                    {
                        Fighters[s2].SetActive(false);
                    }
                    for (int i = 0; i < 16; i++)
                    {
                        Innocents[i].SetActive(false);
                    }
                    StartCoroutine(startM1());
                    targets = 0;
                    targets1 = 0;
                    targets2 = 0;
                    questSystem.SetActive(true);
                    cfpp.SetActive(true);

                    m2var = false;
                }
                // A single Dragon hit completes M7.
                if (Dragon == false)
                {
                    UpdateTarget(1);
                    Dragon = true;
                }
                if (curMissions == "M7")
                {
                    if (targets >= 1)
                    {

                        StartCoroutine(WinReward());
                        Play_WIN();
                        PlayerPrefs.SetInt("TotalScore", scorePoints);
                        PlayerPrefs.SetString("Missionrs", "M8");
                        curMissions = PlayerPrefs.GetString("Missionrs");
                    }
                }
            }

            // M8 hides every roster object once and has no counting or win check.
            if (curMissions == "M8")
            {

                Images[6].SetActive(false);
                if (m2var == false)
                {
                    for (s1 = 0; s1 < 12; s1++)
                    {
                        WildAnimal[s1].SetActive(false);
                    }
                    for (s2 = 0; s2 < 20; s2++)
                    {
                        Fighters[s2].SetActive(false);
                    }
                    for (int i = 0; i < 16; i++)
                    {
                        Innocents[i].SetActive(false);
                    }
                    StartCoroutine(startM2());
                    targets = 0;
                    targets1 = 0;
                    targets2 = 0;
                    questSystem.SetActive(true);
                    cfpp.SetActive(true);

                    m2var = true;
                }
            }

        }
        #endregion

    }
    /// <summary>
    /// Turns a trigger contact on layers 8 to 12 into a pending hit: 8 goat, 9 cow, 10 sheep, 11
    /// horse, 12 human; other layers do nothing. A flag the current mission does not read stays
    /// false and is counted on the first frame of a later mission that reads it, right after that
    /// mission's reset.
    /// </summary>
    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.layer == 8)
        {
            goat = false;
        }
        if (collision.gameObject.layer == 12)
        {
            human = false;
        }
        if (collision.gameObject.layer == 9)
        {
            cow = false;
        }
        if (collision.gameObject.layer == 10)
        {
            sheep = false;
        }
        if (collision.gameObject.layer == 11)
        {
            horse = false;
        }
    }

    /// <summary>
    /// Plays on the same audio source as the win and fail sounds, so it replaces any clip already
    /// playing.
    /// </summary>
    public void BonusCollected()
    {
        audio.clip = CollectingBonusSound;
        audio.Play();
    }
}
