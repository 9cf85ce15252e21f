/*
 * Runs a race's start countdown, timer and on-screen standings through shared static state. Start
 * resets the static flags and launches countDownStart, which steps counter once a second so that
 * OnGUI draws signal textures 1 to 4 in turn. When counter reaches 5 it launches startTimer, which
 * counts whole seconds into totTime until isLevelComp is set. OnGUI sizes its fonts from the
 * screen width, draws the time, place and five rank rows under the isLevelComp and isTimeUp
 * condition, and saves the rank strings to PlayerPrefs. Update calls getBestTime every frame to
 * split either the stored best time or the current time into minutes and seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class LapTimer : MonoBehaviour
{
    public GUISkin guiSkin;
    public float timer;
    public float minute;
    /// <summary>
    /// Screen width and height, captured in Start; the HUD rects and font sizes are fractions of
    /// these.
    /// </summary>
    private float SW;
    private float SH;
    [NonSerialized]
    public static bool isTimeUp;
    [NonSerialized]
    public static bool isLevelFailed;
    [NonSerialized]
    public static bool playOnce;
    [NonSerialized]
    public static bool isLevelComp;
    [NonSerialized]
    public static int carSpeed;
    /// <summary>
    /// Whole seconds counted by startTimer; getBestTime compares it with the stored best.
    /// </summary>
    [NonSerialized]
    public static int totTime;
    public GUIStyle timerBg;
    public GUIStyle timerBgRed;
    public GUIStyle bstTimeBgRed;
    public GUIStyle redLine;
    public GUIStyle playerBg;
    public Texture signalTexture1;
    public Texture signalTexture2;
    public Texture signalTexture3;
    public Texture signalTexture4;
    public int oneI;
    private float value1;
    private float value2;
    private float value3;
    private float value4;
    private float value5;
    [NonSerialized]
    public static string rank1 = string.Empty;
    [NonSerialized]
    public static string rank2 = string.Empty;
    [NonSerialized]
    public static string rank3 = string.Empty;
    [NonSerialized]
    public static string rank4 = string.Empty;
    [NonSerialized]
    public static string rank5 = string.Empty;
    [NonSerialized]
    public static bool gameSceneStart;
    [NonSerialized]
    public static string pos = string.Empty;
    [NonSerialized]
    public static int currentPos;
    [NonSerialized]
    public static int prePos;
    /// <summary>
    /// Player's place, drawn as myPos + "/5" and reset to 0 in Start.
    /// </summary>
    [NonSerialized]
    public static int myPos;
    [NonSerialized]
    public static int pos1;
    [NonSerialized]
    public static int pos2;
    [NonSerialized]
    public static int pos3;
    [NonSerialized]
    public static int pos4;
    /// <summary>
    /// Starts at -1; countDownStart raises it once a second up to 6, and OnGUI uses values 1 to 4
    /// to pick a signal texture.
    /// </summary>
    private int counter;
    private string time;
    private int hour;
    private int min;
    private int sec;
    private int hour1;
    private int min1;
    private int sec1;

    public LapTimer()
    {
        // Starting at -1 means the first tick only brings counter to 0, leaving one second with no
        // signal before signal 1.
        this.timer = -1f;
        this.counter = -1;
    }

    public virtual void Start()
    {
        // Screen size is read once, when the race starts, so the layout does not follow later
        // resolution changes.
        this.SW = Screen.width;
        this.SH = Screen.height;
        PlayerPrefs.SetFloat("V1", 0f);
        PlayerPrefs.SetFloat("V2", 0f);
        PlayerPrefs.SetFloat("V3", 0f);
        PlayerPrefs.SetFloat("V4", 0f);
        playOnce = false;
        totTime = 0;
        myPos = 0;
        // Keeps the HUD hidden until the countdown clears it.
        isTimeUp = true;
        isLevelFailed = false;
        isLevelComp = false;
        StartCoroutine_Auto(countDownStart());
    }

    public virtual IEnumerator startTimer()
    {
        // The flag is tested only after each increment, so a finish set during the wait still adds
        // one more second. Example: totTime 125 gives sec 5 and min 2.
        while (!isLevelComp)
        {
            yield return new WaitForSeconds(1f);
            totTime++;
            sec = totTime % 60;
            min = totTime/60;
        }
    }

    public virtual void Update()
    {
        // Runs every frame because totTime and isLevelComp change while the race runs.
        getBestTime();
    }

    public virtual void OnGUI()
    {
        GUI.skin = guiSkin;
        if (!isLevelFailed)
        {
            // Fonts are 2.5% of screen width, so 32 at a width of 1280; timerBg keeps its last
            // size once the level has failed.
            this.timerBg.fontSize = (int)(this.SW*0.025f);
        }
        this.timerBgRed.fontSize = (int)(this.SW*0.025f);
        this.bstTimeBgRed.fontSize = (int)(this.SW*0.025f);
        this.playerBg.fontSize = (int)(this.SW*0.025f);
        // Each caption ("Time:", "Player: ") is drawn at the same origin as a wider value button,
        // so it covers the left part of that button. The rank rows step down by 0.055 of screen
        // height, each with a thin red line above it.
        if (isLevelComp && !isTimeUp)
        {
            GUI.Button(new Rect(SW*0.4f, SH*0.02f, SW*0.15f, SH*0.05f), this.setTimeFormate(this.min) + ":" + this.setTimeFormate(this.sec), this.timerBg);
            GUI.Button(new Rect(SW*0.4f, SH*0.02f, SW*0.08f, SH*0.05f), "Time:", this.timerBgRed);
            GUI.Button(new Rect(SW*0.01f, SH*0.02f, SW*0.2f, SH*0.05f), myPos + "/5", timerBg);
            GUI.Button(new Rect(SW*0.01f, SH*0.02f, SW*0.14f, SH*0.05f), "Player: ", bstTimeBgRed);
            GUI.Button(new Rect(SW*0.01f, SH*0.07f, SW*0.2f, SH*0.005f), string.Empty, redLine);
            GUI.Button(new Rect(SW*0.01f, SH*0.075f, SW*0.2f, SH*0.05f), "1-" + rank1, playerBg);
            GUI.Button(new Rect(SW*0.01f, SH*0.12f, SW*0.2f, SH*0.005f), string.Empty, redLine);
            GUI.Button(new Rect(SW*0.01f, SH*0.125f, SW*0.2f, SH*0.05f), "2-" + rank2, playerBg);
            GUI.Button(new Rect(SW*0.01f, SH*0.175f, SW*0.2f, SH*0.005f), string.Empty, redLine);
            GUI.Button(new Rect(SW*0.01f, SH*0.18f, SW*0.2f, SH*0.05f), "3-" + rank3, playerBg);
            GUI.Button(new Rect(SW*0.01f, SH*0.23f, SW*0.2f, SH*0.005f), string.Empty, redLine);
            GUI.Button(new Rect(SW*0.01f, SH*0.235f, SW*0.2f, SH*0.05f), "4-" + rank4, playerBg);
            GUI.Button(new Rect(SW*0.01f, SH*0.285f, SW*0.2f, SH*0.005f), string.Empty, redLine);
            GUI.Button(new Rect(SW*0.01f, SH*0.29f, SW*0.2f, SH*0.05f), "5-" + rank5, playerBg);
        }
        // Runs on every OnGUI call, which Unity makes several times per frame, so the stored ranks
        // follow any change to the statics.
        PlayerPrefs.SetString("rank-1", rank1);
        PlayerPrefs.SetString("rank-2", rank2);
        PlayerPrefs.SetString("rank-3", rank3);
        PlayerPrefs.SetString("rank-4", rank4);
        PlayerPrefs.SetString("rank-5", rank5);
        // Only counter values 1 to 4 show a signal. The height is taken from screen width so it
        // scales with the width, and these rects use the live Screen size, not SW and SH.
        if (this.counter == 1)
        {
            GUI.DrawTexture(new Rect(Screen.width*0.25f, Screen.height*0.2f, Screen.width*0.5f, Screen.width*0.07f),
                this.signalTexture1);
        }
        if (this.counter == 2)
        {
            GUI.DrawTexture(new Rect(Screen.width*0.25f, Screen.height*0.2f, Screen.width*0.5f, Screen.width*0.07f),
                this.signalTexture2);
        }
        if (this.counter == 3)
        {
            GUI.DrawTexture(new Rect(Screen.width*0.25f, Screen.height*0.2f, Screen.width*0.5f, Screen.width*0.07f),
                this.signalTexture3);
        }
        if (this.counter == 4)
        {
            GUI.DrawTexture(new Rect(Screen.width*0.25f, Screen.height*0.2f, Screen.width*0.5f, Screen.width*0.07f),
                this.signalTexture4);
        }
    }

    public virtual IEnumerator countDownStart()
    {
        // Timeline from Start: counter is 0 after 1 s, 1 after 2 s (gameSceneStart, first signal),
        // then 2, 3 and 4, then 5 after 6 s (timer starts, no signal), and 6 after 7 s (isTimeUp
        // cleared), which ends the loop.
        while (counter < 6)
        {
            yield return new WaitForSeconds(1f);
            if (counter < 5)
            {
                this.oneI = 0;
                this.counter++;
                if (counter == 1)
                    gameSceneStart = true;
                if (this.counter == 5)
                    StartCoroutine_Auto(this.startTimer());
            }
            else
            {
                this.counter++;
                isTimeUp = false;
                isLevelFailed = false;
            }
        }
    }

    public virtual object setTimeFormate(float time)
    {
        // Pads values up to 9 with a leading zero, so 7 gives "07", while 12 is returned as the
        // boxed float and prints as "12".
        return ((time <= 9f) ? "0" + time : (object)time);
    }

    public virtual void getBestTime()
    {
        // Stored best time in seconds; 0, or a missing key, means there is no best yet.
        int num = PlayerPrefs.GetInt("time", 0);
        if (num > 0)
        {
            // Example: with a stored 95 and a finished run of 80, this gives 1:20; an unfinished
            // or slower run shows the stored 1:35.
            if (LapTimer.totTime < num && LapTimer.isLevelComp)
            {
                this.sec1 = LapTimer.totTime%60;
                this.min1 = LapTimer.totTime/60;
            }
            else
            {
                this.sec1 = num%60;
                this.min1 = num/60;
            }
        }
        else
        {
            this.sec1 = LapTimer.totTime%60;
            this.min1 = LapTimer.totTime/60;
        }
    }

    public virtual void Main()
    {
    }
}
