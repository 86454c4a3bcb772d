/*
 * Sets up and runs one level of a level-based game scene, driven by the shared
 * StaticVariables.LevelCounter. Awake enables only the current level's objective and moves all
 * five player objects to its spawn point, then Start configures the overhead map camera, objective
 * text and time limit and hides the objective banner after one second. Each frame, Update hides
 * the on-screen buttons, the map and camera following while any overlay is up or the level has
 * ended, and runs the stored "TimeChallenge" mode. A win or a timeout is handled only once per
 * scene: it saves progress, plays the ending through timed Invoke calls, then shows the result
 * panel and an interstitial ad.
 */
using UnityEngine;

public class MainScript : MonoBehaviour {

    /// <summary>
    /// Spawn points, indexed by LevelCounter - 1; the entry for the current level is copied to
    /// every player object in Awake.
    /// </summary>
    public Transform[] Positions;
    /// <summary>
    /// One objective object per level, indexed by LevelCounter - 1; its Length also caps the level
    /// number that can be saved as unlocked.
    /// </summary>
    public GameObject[] Objectives;
    public GameObject Buttons, PauseScreen, ObjFail, ObjSuccess, Objective, TimeBar, MapCamera;
    /// <summary>
    /// All five player objects are moved and animated together, so each of these fields must be
    /// assigned in the Inspector.
    /// </summary>
    public GameObject Player, Player2, Player3, Player4, Player5;
    /// <summary>
    /// Seconds left in the timed mode, set by InitializeLevel and counted down in Update; for
    /// example, 90 shows as "01:30".
    /// </summary>
    private float targetTime;
    private AudioScript mAudioScript;
    public TextMesh TimeText, ObjText, ObjText2;
    public int Level;
    private int ads;
    /// <summary>
    /// Lets only the first win or timeout schedule the ending; without it, Update would schedule
    /// the win or fail sequence again on every frame after the outcome.
    /// </summary>
    private bool oneTimeAd = true;

    // Use this for initialization

    void Awake()
    {
        // Adds one to a stored counter on every scene load and mirrors the new value in
        // StaticVariables.AdsNumber.
        StaticVariables.AdsNumber = PlayerPrefs.GetInt("AdsAlternative") + 1;
        PlayerPrefs.SetInt("AdsAlternative", StaticVariables.AdsNumber);

        // The time bar is hidden only when "TimeChallenge" is 1; any other stored value, including
        // the default 0, shows it.
        if (PlayerPrefs.GetInt("TimeChallenge") != 1)
        {
            TimeBar.SetActive(true);
        }
        else
        {
            TimeBar.SetActive(false);
        }


        // The two loops below read LevelCounter after this reset call.
        StaticVariables.reset();

        // Exactly one objective is left active when LevelCounter is between 1 and
        // Objectives.Length; outside that range every objective is turned off.
        for (int i = 0; i < Objectives.Length; i++)
        {
            if (i == StaticVariables.LevelCounter - 1)
            {
                Objectives[i].SetActive(true);
            }
            else
            {
                Objectives[i].SetActive(false);
            }
        }

        // If no index matches, the players keep their positions from the scene.
        for (int i = 0; i < Positions.Length; i++)
        {
            if (i == StaticVariables.LevelCounter - 1)
            {
                Player.transform.position = Positions[i].transform.position;
                Player.transform.rotation = Positions[i].transform.rotation;

                Player2.transform.position = Positions[i].transform.position;
                Player2.transform.rotation = Positions[i].transform.rotation;

                Player3.transform.position = Positions[i].transform.position;
                Player3.transform.rotation = Positions[i].transform.rotation;

                Player4.transform.position = Positions[i].transform.position;
                Player4.transform.rotation = Positions[i].transform.rotation;

                Player5.transform.position = Positions[i].transform.position;
                Player5.transform.rotation = Positions[i].transform.rotation;
            }
        }

    }

    void Start () {

        // Sets time back to normal speed when the scene starts, so the countdown and Invoke delays
        // run in real time.
        Time.timeScale = 1;

        // Runs before the objective banner is hidden, so the banner already shows this level's
        // text when it appears.
        InitializeLevel();
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();

        // Invoke finds the method by its string name, so renaming ObjVanish without changing this
        // string leaves the banner on screen; until then Update treats the visible banner as a
        // blocking overlay.
        Invoke("ObjVanish", 1f);

    }

    /// <summary>
    /// Picks a set of values by LevelCounter: map camera position, a straight-down rotation (x =
    /// 90), orthographic zoom, viewport rectangle, two lines of objective text and the time limit
    /// in seconds. A LevelCounter outside 1–30 matches no block, so the camera and texts keep their
    /// scene values and targetTime stays 0; in mode 2 that makes the timeout branch fire on the
    /// first unblocked frame.
    /// </summary>
    void InitializeLevel()
    {

        if(StaticVariables.LevelCounter == 1)
        {
            // The y of 58 is the same for every level, so only the horizontal position, the yaw
            // and the zoom tell the map layouts apart.
            MapCamera.transform.position = new Vector3(513, 58, 85);
            MapCamera.transform.rotation = Quaternion.Euler(90, 180, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 164f;
            // Camera.rect takes normalized viewport values (x, y, width, height), so the map
            // starts 68% across and 20% up the screen.
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .20f, .9f, 1f);
            ObjText.text = "Find a way";
            ObjText2.text = "to Home!!";
            // 60 seconds shows as "01:00" on the timer.
            targetTime = 60;

        }

        if (StaticVariables.LevelCounter == 2)
        {
            MapCamera.transform.position = new Vector3(462, 58, 123.5f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 164f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .20f, .9f, 1f);
            ObjText.text = "Find a way";
            ObjText2.text = "to Home!!";
            targetTime = 90;

        }


        if (StaticVariables.LevelCounter == 3)
        {
            MapCamera.transform.position = new Vector3(466, 58, 123.5f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 164f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .20f, .9f, 1f);
            ObjText.text = "Cross the amazing Maze";
            ObjText2.text = "in 2 minutes !!";
            targetTime = 120;

        }

        if (StaticVariables.LevelCounter == 4)
        {
            MapCamera.transform.position = new Vector3(477, 58, 124f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 90, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 164f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .20f, .9f, 1f);
            ObjText.text = "Cross the amazing Maze";
            ObjText2.text = "in 2 minutes !!";
            targetTime = 120;

        }

        if (StaticVariables.LevelCounter == 5)
        {
            MapCamera.transform.position = new Vector3(477, 58, 124f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 90, 0);
            // This level uses the same position and yaw as level 4 with a smaller orthographic
            // size, which zooms the map in closer.
            MapCamera.GetComponent<Camera>().orthographicSize = 146.4f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .20f, .9f, 1f);
            ObjText.text = "Reach to destiny";
            ObjText2.text = "in 2 minutes!!";
            targetTime = 120;

        }

        if (StaticVariables.LevelCounter == 6)
        {
            MapCamera.transform.position = new Vector3(441.3f, 58, 52.8f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 270, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 337.7f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.63f, .10f, .9f, 1f);
            ObjText.text = "Find a way to";
            ObjText2.text = "home in 3 Minutes!!";
            targetTime = 180;

        }

        if (StaticVariables.LevelCounter == 7)
        {
            MapCamera.transform.position = new Vector3(490, 58, 121f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 90, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 239.14f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.71f, .1f, .9f, 1f);
            ObjText.text = "Move your Dino!!";
            ObjText2.text = "and find the home!!";
            // This block and the two after it set 300 seconds while the objective texts give other
            // figures; the timer follows targetTime, not the text.
            targetTime = 300;

        }

        if (StaticVariables.LevelCounter == 8)
        {
            MapCamera.transform.position = new Vector3(421.3f, 58, 133.3f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 270, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 272.23f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.7f, .23f, .9f, 1f);
            ObjText.text = "Move your Dino!!";
            ObjText2.text = "and find the home!!";
            targetTime = 300;

        }

        if (StaticVariables.LevelCounter == 9)
        {
            MapCamera.transform.position = new Vector3(479, 58, 107f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 332.9f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .20f, .9f, 1f);
            ObjText.text = "Cross the Maze";
            ObjText2.text = "in 2 minutes!!";
            targetTime = 300;

        }

        //Lost World

        if (StaticVariables.LevelCounter == 10)
        {
            MapCamera.transform.position = new Vector3(461.24f, 58, 107f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 388.99f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.6f, .20f, .9f, 1f);
            ObjText.text = "Move and find Home";
            ObjText2.text = "in Lost World!!";
            targetTime = 300;

        }

        if (StaticVariables.LevelCounter == 11)
        {
            MapCamera.transform.position = new Vector3(471, 58, 14f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 180, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 234.7f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .23f, .9f, 1f);
            ObjText.text = "Move and find Home";
            ObjText2.text = "in Lost World!!";
            targetTime = 300;

        }

        if (StaticVariables.LevelCounter == 12)
        {
            // Levels 12 through 20 hold identical values, so changing one block does not change
            // the others.
            MapCamera.transform.position = new Vector3(471f, 58, 156.9f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 234.7f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .23f, .9f, 1f);
            ObjText.text = "Move and find Home";
            ObjText2.text = "in Lost World!!";
            targetTime = 300;
        }

        if (StaticVariables.LevelCounter == 13)
        {
            MapCamera.transform.position = new Vector3(471f, 58, 156.9f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 234.7f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .23f, .9f, 1f);
            ObjText.text = "Move and find Home";
            ObjText2.text = "in Lost World!!";
            targetTime = 300;
        }

        if (StaticVariables.LevelCounter == 14)
        {
            MapCamera.transform.position = new Vector3(471f, 58, 156.9f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 234.7f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .23f, .9f, 1f);
            ObjText.text = "Move and find Home";
            ObjText2.text = "in Lost World!!";
            targetTime = 300;
        }

        if (StaticVariables.LevelCounter == 15)
        {
            MapCamera.transform.position = new Vector3(471f, 58, 156.9f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 234.7f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .23f, .9f, 1f);
            ObjText.text = "Move and find Home";
            ObjText2.text = "in Lost World!!";
            targetTime = 300;
        }

        if (StaticVariables.LevelCounter == 16)
        {
            MapCamera.transform.position = new Vector3(471f, 58, 156.9f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 234.7f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .23f, .9f, 1f);
            ObjText.text = "Move and find Home";
            ObjText2.text = "in Lost World!!";
            targetTime = 300;
        }

        if (StaticVariables.LevelCounter == 17)
        {
            MapCamera.transform.position = new Vector3(471f, 58, 156.9f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 234.7f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .23f, .9f, 1f);
            ObjText.text = "Move and find Home";
            ObjText2.text = "in Lost World!!";
            targetTime = 300;
        }

        if (StaticVariables.LevelCounter == 18)
        {
            MapCamera.transform.position = new Vector3(471f, 58, 156.9f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 234.7f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .23f, .9f, 1f);
            ObjText.text = "Move and find Home";
            ObjText2.text = "in Lost World!!";
            targetTime = 300;
        }

        if (StaticVariables.LevelCounter == 19)
        {
            MapCamera.transform.position = new Vector3(471f, 58, 156.9f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 234.7f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .23f, .9f, 1f);
            ObjText.text = "Move and find Home";
            ObjText2.text = "in Lost World!!";
            targetTime = 300;
        }

        if (StaticVariables.LevelCounter == 20)
        {
            MapCamera.transform.position = new Vector3(471f, 58, 156.9f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 234.7f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .23f, .9f, 1f);
            ObjText.text = "Move and find Home";
            ObjText2.text = "in Lost World!!";
            targetTime = 300;
        }


        if (StaticVariables.LevelCounter == 21)
        {
            // Levels 21 through 30 share these same values.
            MapCamera.transform.position = new Vector3(461, 58, 14f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 270, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 384.7f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .2f, .9f, 1f);
            ObjText.text = "Reach to destiny";
            ObjText2.text = "in 5 minutes!!";
            targetTime = 300;

        }

        if (StaticVariables.LevelCounter == 22)
        {
            MapCamera.transform.position = new Vector3(461, 58, 14f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 270, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 384.7f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .2f, .9f, 1f);
            ObjText.text = "Reach to destiny";
            ObjText2.text = "in 5 minutes!!";
            targetTime = 300;
        }

        if (StaticVariables.LevelCounter == 23)
        {
            MapCamera.transform.position = new Vector3(461, 58, 14f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 270, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 384.7f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .2f, .9f, 1f);
            ObjText.text = "Reach to destiny";
            ObjText2.text = "in 5 minutes!!";
            targetTime = 300;
        }

        if (StaticVariables.LevelCounter == 24)
        {
            MapCamera.transform.position = new Vector3(461, 58, 14f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 270, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 384.7f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .2f, .9f, 1f);
            ObjText.text = "Reach to destiny";
            ObjText2.text = "in 5 minutes!!";
            targetTime = 300;
        }

        if (StaticVariables.LevelCounter == 25)
        {
            MapCamera.transform.position = new Vector3(461, 58, 14f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 270, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 384.7f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .2f, .9f, 1f);
            ObjText.text = "Reach to destiny";
            ObjText2.text = "in 5 minutes!!";
            targetTime = 300;
        }

        if (StaticVariables.LevelCounter == 26)
        {
            MapCamera.transform.position = new Vector3(461, 58, 14f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 270, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 384.7f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .2f, .9f, 1f);
            ObjText.text = "Reach to destiny";
            ObjText2.text = "in 5 minutes!!";
            targetTime = 300;
        }

        if (StaticVariables.LevelCounter == 27)
        {
            MapCamera.transform.position = new Vector3(461, 58, 14f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 270, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 384.7f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .2f, .9f, 1f);
            ObjText.text = "Reach to destiny";
            ObjText2.text = "in 5 minutes!!";
            targetTime = 300;
        }

        if (StaticVariables.LevelCounter == 28)
        {
            MapCamera.transform.position = new Vector3(461, 58, 14f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 270, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 384.7f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .2f, .9f, 1f);
            ObjText.text = "Reach to destiny";
            ObjText2.text = "in 5 minutes!!";
            targetTime = 300;
        }

        if (StaticVariables.LevelCounter == 29)
        {
            MapCamera.transform.position = new Vector3(461, 58, 14f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 270, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 384.7f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .2f, .9f, 1f);
            ObjText.text = "Reach to destiny";
            ObjText2.text = "in 5 minutes!!";
            targetTime = 300;
        }

        if (StaticVariables.LevelCounter == 30)
        {
            MapCamera.transform.position = new Vector3(461, 58, 14f);
            MapCamera.transform.rotation = Quaternion.Euler(90, 270, 0);
            MapCamera.GetComponent<Camera>().orthographicSize = 384.7f;
            MapCamera.GetComponent<Camera>().rect = new Rect(.68f, .2f, .9f, 1f);
            ObjText.text = "Reach to destiny";
            ObjText2.text = "in 5 minutes!!";
            targetTime = 300;
        }

    }

    /// <summary>
    /// Called one second after Start through Invoke; once the banner is off, Update shows the
    /// controls again and the countdown can run.
    /// </summary>
    void ObjVanish()
    {
        Objective.SetActive(false);
    }

	// Update is called once per frame
	void Update ()
    {


        // Any visible overlay or a finished level counts as blocking. ExitNow is set, the buttons
        // and map are hidden and the main camera stops following. FindWithTag runs every frame, so
        // an object tagged MainCamera with a SmoothFollowOld component must exist.
        if (ObjSuccess.activeInHierarchy || PauseScreen.activeInHierarchy || ObjFail.activeInHierarchy || Objective.activeInHierarchy || StaticVariables.LevelEnd)
        {
            
            StaticVariables.ExitNow = true;
            Buttons.SetActive(false);
            MapCamera.SetActive(false);
            GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollowOld>().enabled = false;
        }
        else if (!ObjSuccess.activeInHierarchy || !PauseScreen.activeInHierarchy || !ObjFail.activeInHierarchy || !Objective.activeInHierarchy || !StaticVariables.LevelEnd)
        {
            // When the first branch does not run, every term it tested is false, so this condition
            // holds and the controls come back.
            StaticVariables.ExitNow = false;
            Buttons.SetActive(true);
            MapCamera.SetActive(true);
            GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollowOld>().enabled = true;
        }

        // Mode 1 has no countdown; success alone ends the level, and its progress is stored under
        // the keys ending in "1".
        if (PlayerPrefs.GetInt("TimeChallenge") == 1 && StaticVariables.GameSuccess)
        {

            // Unlocks the level after the selected one. For example, SelectedLevel1 = 4 gives
            // level 5; a stored UnlockedLevels1 of 3 becomes 5, a stored 7 is left as is, and
            // nothing is written when level is greater than Objectives.Length.
            int level = PlayerPrefs.GetInt("SelectedLevel1") + 1;
 
            int previousLevel = PlayerPrefs.GetInt("UnlockedLevels1");

            if (level <= Objectives.Length)
            {

                if (previousLevel < level)
                {
                    PlayerPrefs.SetInt("UnlockedLevels1", level);
                }
            }

            // This block runs on every frame while GameSuccess stays true, so the flag lets
            // WinAnimPlay be scheduled only once; the result panel then appears about 0.8 s later
            // (0.3 + 0.5).
            if(oneTimeAd)
            {
                oneTimeAd = false;
                Invoke("WinAnimPlay", 0.3f);
            }
        }

        if (PlayerPrefs.GetInt("TimeChallenge") == 2)
        {
            // The clock stops whenever an overlay is up, after success, or while the stand
            // animation runs, which WinAnimPlay and FailAnimPlay switch on.
            if (!PauseScreen.activeInHierarchy && !Objective.activeInHierarchy && !ObjSuccess.activeInHierarchy && !ObjFail.activeInHierarchy && !StaticVariables.GameSuccess && !StaticVariables.isStandAnimRunning)
            {
                targetTime -= Time.deltaTime;
            }
            
            // The text is written before the clamp below, so a value that has just dropped below
            // zero is shown once; ToHourseMinutesSeconds still shows "00:00" for it because the
            // cast to int truncates toward zero.
            TimeText.text = ToHourseMinutesSeconds(targetTime);

            if (targetTime <= 0f)
            {
                targetTime = 0f;
            }

            // Under ten seconds this starts the "TimeAnims" clip on the text's legacy Animation
            // component on every frame, which needs that component to be present.
            if (targetTime < 10)
            {
                TimeText.animation.Play("TimeAnims");
            }
            if (StaticVariables.GameSuccess)
            {
                // Same unlock rule as mode 1, but under the keys without the "1" suffix, so the
                // two modes keep separate progress.
                int level = PlayerPrefs.GetInt("SelectedLevel")+1;

                int previousLevel = PlayerPrefs.GetInt("UnlockedLevels");

                if (level <= Objectives.Length)
                {

                    if (previousLevel < level)
                    {
                        PlayerPrefs.SetInt("UnlockedLevels", level);
                    }
                }

                if (oneTimeAd)
                {
                    
                    oneTimeAd = false;
                    // The win sequence waits 1 s here and 0.5 s more in WinAnimPlay, so the panel
                    // appears 1.5 s after success is first seen.
                    Invoke("WinAnimPlay", 1f);
                  
                }
            }
            else if (targetTime <= 0f)
            {
                // oneTimeAd is shared with the success branch, so the level gets either a win or a
                // fail ending, never both; success is checked first, so a success on the same
                // frame as the timeout counts as a win.
                if (oneTimeAd)
                {
                    oneTimeAd = false;
                    Invoke("FailAnimPlay", 1f);
                }
            }
        }



    }


    /// <summary>
    /// Ends the level as won. Setting LevelEnd makes Update hide the controls and map, and
    /// isStandAnimRunning stops the countdown. All players switch to their "idle" clip, and the
    /// result panel follows 0.5 s later through a string-named Invoke.
    /// </summary>
    void WinAnimPlay()
    {
        StaticVariables.isHorseAnimatingJumporRearUp = true;
        StaticVariables.isStandAnimRunning = true;
        StaticVariables.LevelEnd = true;
        Player.animation.Play("idle");
        Player2.animation.Play("idle");
        Player3.animation.Play("idle");
        Player4.animation.Play("idle");
        Player5.animation.Play("idle");

        // Runs once, not every frame, so the camera turns only one small step around the Pivot
        // object: 20 × deltaTime degrees, about 0.33° at 60 frames per second.
        GameObject.FindWithTag("MainCamera").transform.RotateAround(GameObject.FindWithTag("Pivot").transform.position, Vector3.up, 20f * Time.deltaTime);
        // Writes "Come" to the Unity console each time the win sequence runs.
        print("Come");
        Invoke("WaitObjSuccess",.5f);
    }

    /// <summary>
    /// Same ending as WinAnimPlay but without the camera step; it leads to the fail panel after 0.5
    /// s.
    /// </summary>
    void FailAnimPlay()
    {
        StaticVariables.isHorseAnimatingJumporRearUp = true;
        StaticVariables.isStandAnimRunning = true;
        StaticVariables.LevelEnd = true;
        Player.animation.Play("idle");
        Player2.animation.Play("idle");
        Player3.animation.Play("idle");
        Player4.animation.Play("idle");
        Player5.animation.Play("idle");
        Invoke("WaitForFail", 0.5f);
    }
    /// <summary>
    /// Shows the success panel, which also keeps Update's blocking branch active, then asks for an
    /// interstitial ad.
    /// </summary>
    void WaitObjSuccess()
    {
        ObjSuccess.SetActive(true);
        AdmobAddsCalling.showInterstitail();
    }
    /// <summary>
    /// Same as WaitObjSuccess but for the fail panel.
    /// </summary>
    void WaitForFail()
    {
        ObjFail.SetActive(true);
        AdmobAddsCalling.showInterstitail();
    }
    /// <summary>
    /// Converts seconds to "MM:SS". For example, 125.7 gives a remainder of 5.7 and minutes of 125
    /// / 60 = 2, which prints "02:05". The fraction is dropped, not rounded, and minutes are not
    /// capped at 60, so 3600 s prints "60:00".
    /// </summary>
    string ToHourseMinutesSeconds(float seconds)
    {
        float secondsCounter = seconds % 60;
        // The cast happens before the division, so this is integer division of the whole seconds.
        int minutes = (int)seconds / 60;

        return ToDualDigit(minutes) + ":" + ToDualDigit((int)secondsCounter);
    }
    /// <summary>
    /// Writes a duration in words, for example 90 gives "01Min, 30Sec" and 120 gives "02Minutes";
    /// the seconds are left out whenever the whole-second remainder is zero.
    /// </summary>
    string ToMinutesSeconds(float seconds)
    {
        float secondsCounter = seconds % 60;
        int minutes = (int)seconds / 60;

        if (!ToDualDigit((int)secondsCounter).Equals("00"))
        {
            return ToDualDigit(minutes) + "Min, " + ToDualDigit((int)secondsCounter) + "Sec";
        }
        else
        {
            return ToDualDigit(minutes) + "Minutes";
        }
    }
    /// <summary>
    /// Pads to two characters only by putting a "0" in front of values below 10, for example 7
    /// gives "07" and 42 gives "42"; a negative value also gets the prefix, so -5 gives "0-5".
    /// </summary>
    string ToDualDigit(int value)
    {
        if (value < 10)
        {
            return "0" + value;
        }
        else
        {
            // Adding the number to an empty string turns it into its decimal text.
            return string.Empty + value;
        }
    }




}
