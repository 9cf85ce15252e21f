/*
 * Draws a Unity immediate-mode GUI with a settings panel and a quit-confirmation dialog, both
 * driven by public static flags. Start captures the screen size and loads saved settings from
 * PlayerPrefs. While isAboutPress is set, each OnGUI pass draws the panel and writes the slider
 * value and the auto/manual choice back under the same keys getValueFromDb reads, so the key names
 * must match. Escape closes the panel and re-activates the menu object, or quits when the panel is
 * not open.
 */
using UnityEngine;

[System.Serializable]
public class Menu_GUI : MonoBehaviour
{
    public GUIStyle aboutStyle;
    public GUIStyle aboutHeading;
    public GUIStyle texQuit;

    public GUIStyle texNo;
    public GUIStyle thumbstyle;
    public GUIStyle backstyle;
    public GUIStyle thumbstyle1;
    public GUIStyle backstyle1;
    public GUIStyle bestScore;
    [System.NonSerializedAttribute ()]
    public static bool isQuit = false;
    [System.NonSerializedAttribute ()]
    public static bool isAbout = false;
    [System.NonSerializedAttribute ()]
    public static string yes = "";
    public GUITexture bg;
    public GUIStyle barImage;
    [System.NonSerializedAttribute ()]
    public static bool isAboutPress = false;

    private Texture about;
    public Texture texQuitBG;
    public Texture bgTexture;

    private float SW;
    private float SH;

    private int hour;
    private int min;
    private int sec;
    private bool isSave = false;
    private float hSbarValue = 0;

    // Use this for initialization
    public virtual void Start()
    {
        // Screen size is read once here, at start, so all layout keeps that size even if the
        // window later changes.
        SW = Screen.width;
        SH = Screen.height;
        getValueFromDb();
    }
    public float x;
    public float y;

    public Texture bgSetting;
    public GUIStyle saveBtn;
    public GUIStyle headingStyle;
    public GUIStyle bodyStyle;
    public GUIStyle autoStyle;
    public GUIStyle manualStyle;
    public GameObject menu;

    private bool auto = false;
    private bool manual = false;

    public GUISkin skin;


    // Update is called once per frame
    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isAbout)
            {
                isAbout = false;
                menu.SetActive(true);
                isAboutPress = false;
            }
            else
            {
                Application.Quit();
            }
        }

    }

    public virtual void setTime(float time)
    {
        // Splits seconds into minutes and seconds without wrapping minutes at 60, e.g. 3725 gives
        // sec 5 and min 62; hour is not set here.
        sec = (int)(time % 60);
        min = (int)(time / 60);

    }

    public virtual void getValueFromDb()
    {
        // The key must match the one written in OnGUI exactly; 50 is used when nothing is stored
        // yet.
        hSbarValue = PlayerPrefs.GetInt("sonsitivity", 50);

        // The stored text comes from the bool-to-string at the end of the panel code, so only
        // "False" selects auto, and a missing key selects manual.
        if (PlayerPrefs.GetString("simulation", "True") == "False")
        {
            auto = true;
            manual = false;
        }
        else
        {
            auto = false;
            manual = true;
        }
    }

    /// <summary>
    /// Returns object because the branches differ in type: 7 becomes the string "07", while 12
    /// comes back as a boxed float.
    /// </summary>
    public virtual object setTimeFormate(float time)
    {
        if (time <= 9)
        {
            return "0" + time;
        }
        else
        {
            return time;
        }


    }

    public virtual void OnGUI()
    {
        bool ab = true;
        var bestTime = PlayerPrefs.GetInt("time", 0);
        headingStyle.fontSize = (int)(SW * 0.03f);
        bodyStyle.fontSize = (int)(SW * 0.02f);
        setTime(bestTime);

        GUI.skin = skin;

        if (isAboutPress)
        {
			// Set on every pass while the panel shows, so Escape in Update closes the panel
			// instead of quitting.
			isAbout = true;
            GUI.DrawTexture(new Rect(SW * 0.16f, SH * 0.18f, SW * 0.7f, SH * 0.7f), bgSetting);

            if (GUI.Button(new Rect(SW * 0.74f, SH * -0.08f + SH * 0.3f, SW * 0.08f, SH * 0.1f), "", saveBtn))
            {
                isAbout = false;
                menu.SetActive(true);
                isAboutPress = false;
            }
            GUI.Button(new Rect(SW * 0.42f, SH * 0.27f, SW * 0.2f, SH * 0.2f), "SIMULATION", headingStyle);
            GUI.Button(new Rect(SW * 0.42f, SH * 0.53f, SW * 0.2f, SH * 0.2f), "SENSOR SENSITIVITY", headingStyle);
            backstyle.fixedHeight = SH * 0.04f;
            backstyle.fixedWidth = SW * 0.39f;
            // With SH 720, fixedHeight is 28.8, so overflow is 14 below and -14 above, shifting
            // the drawn track down by about half its height.
            backstyle.overflow.bottom = (int)(backstyle.fixedHeight / 2);
            backstyle.overflow.top = (int)(-backstyle.fixedHeight / 2);

            barImage.overflow.bottom = (int)(backstyle.fixedHeight / 2);
            barImage.overflow.top = (int)(-backstyle.fixedHeight / 2);

            thumbstyle1.fixedHeight = SH * 0.08f;
            thumbstyle1.fixedWidth = SW * 0.06f;
            GUI.skin.horizontalScrollbarThumb = thumbstyle;
            GUI.skin.horizontalSlider.overflow.top = (int)(-SH * 0.11f);

            GUI.skin.horizontalScrollbar = backstyle;
            // Thumb size 0 and range 0 to fixedWidth make the value a pixel width, e.g. up to
            // 499.2 when SW is 1280.
            hSbarValue = GUI.HorizontalScrollbar(new Rect(SW * 0.32f, SH * 0.7f, SW * 0.43f, SH * 0.09f), hSbarValue, 0, 0, backstyle.fixedWidth);

            // The fill bar's width is the slider value itself, so it grows from the left edge up
            // to the thumb.
            GUI.Button(new Rect(SW * 0.316f, SH * 0.7f, hSbarValue, SH * 0.04f), "", barImage);
            GUI.skin.horizontalScrollbarThumb = thumbstyle1;
            GUI.skin.horizontalScrollbar = backstyle1;
            // A second scrollbar with the alternate styles is drawn over the same value and its
            // result replaces the first one's.
            hSbarValue = GUI.HorizontalScrollbar(new Rect(SW * 0.3f, SH * 0.7f, SW * 0.43f, SH * 0.09f), hSbarValue, 0, 0, backstyle.fixedWidth);


            // Saved on every frame the panel is drawn, truncated to a whole number.
            PlayerPrefs.SetInt("sonsitivity", (int)hSbarValue);


            // After both toggle steps exactly one of auto and manual is true; unchecking either
            // one turns the other on.
            auto = GUI.Toggle(new Rect(SW * 0.4f, SH * 0.48f, SW * 0.04f, SH * 0.06f), auto, "", autoStyle);
            if (auto == ab)
                manual = !auto;
            else
                manual = true;

            manual = GUI.Toggle(new Rect(SW * 0.7f, SH * 0.48f, SW * 0.04f, SH * 0.06f), manual, "", manualStyle);

            if (manual == ab)
                auto = !manual;
            else
                auto = true;
            GUI.Button(new Rect(SW * 0.23f, SH * 0.41f, SW * 0.2f, SH * 0.2f), "AUTO : ", bodyStyle);
            GUI.Button(new Rect(SW * 0.51f, SH * 0.41f, SW * 0.2f, SH * 0.2f), "MANUAL : ", bodyStyle);
            // Concatenation yields "True" or "False", which getValueFromDb compares against.
            PlayerPrefs.SetString("simulation", "" + manual);
        }
        else
        {

            // The best score font is only resized while the panel is hidden.
            bestScore.fontSize = (int)(SW * 0.035f);
        }

        if (isQuit)
        {
            GUI.DrawTexture(new Rect(SW * 0.2f, SH * 0.2f, SW * 0.6f, SH * 0.4f), texQuitBG);
            // The background texture is swapped only while the dialog is shown and cleared again
            // below once neither flag is set.
            bg.texture = bgTexture;
            if (GUI.Button(new Rect(SW * 0.27f, SH * 0.15f + SH * 0.3f, SW * 0.2f, SH * 0.09f), "", texQuit))
            {
                Application.Quit();
            }

            if (GUI.Button(new Rect(SW * 0.52f, SH * 0.15f + SH * 0.3f, SW * 0.2f, SH * 0.09f), "", texNo))
            {
                isQuit = false;
            }


        }

        if (!isQuit && !isAboutPress)
        {
            bg.texture = null;
        }

    }

    public virtual void Main()
    {
    }
}
