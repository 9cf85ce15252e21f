using System;
using UnityEngine;

/// <summary>
/// Menu button that swaps between two textures and, as BtnType chooses, loads a scene or opens the
/// menu's settings panel or quit dialog. It responds to touch on mobile and to the mouse elsewhere.
/// </summary>
[System.Serializable]
public class levelcompleted : MonoBehaviour
{
    [NonSerialized]
    public static int abc;
    public Btn BtnType;
    public GUITexture level_guitexture;
    /// <summary>
    /// Needs at least two entries: 0 is the normal look and 1 the pressed look.
    /// </summary>
    public Texture2D[] level_tex2d;
    public AudioClip click_BtnSound;
    public GameObject window;

    public levelcompleted()
    {
        this.BtnType = Btn.Mainmenu;
    }

    public virtual void Start()
    {
    }

    public virtual void btn_sound()
    {
        // Plays only when GUI_Script's sound switch has stored "SoundOn" as "True". An unset key
        // stays silent.
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            this.audio.PlayOneShot(this.click_BtnSound);
        }
    }

    public virtual void Update()
    {
        if (Input.touchCount > 0)
        {
            int i = 0;
            Touch[] touchs = Input.touches;
            for (int j = touchs.Length; i < j; i++)
            {
                Touch touch2 = touchs[i];
                if (touch2.phase == TouchPhase.Began && level_guitexture.HitTest(touch2.position))
                {
                    level_guitexture.texture = this.level_tex2d[1];
                }
                // Any ended touch restores the normal texture, but the action fires only when the
                // touch ends over the button.
                if (touch2.phase == TouchPhase.Ended)
                {
                    if (level_guitexture.HitTest(touch2.position))
                    {
                        action_up();
                    }
                    level_guitexture.texture = this.level_tex2d[0];
                }
            }
        }
    }

    public virtual void OnMouseEnter()
    {
        this.btn_sound();
        this.level_guitexture.texture = this.level_tex2d[1];
    }

    public virtual void OnMouseExit()
    {
        this.level_guitexture.texture = this.level_tex2d[0];
    }

    public virtual void OnMouseUp()
    {
        // On iPhone and Android the touch loop already calls action_up, so the mouse path is
        // skipped there.
        if (!this.IsMobile())
        {
            action_up();
        }
    }

    public virtual void action_up()
    {
        // Time.timeScale is global and survives scene loads, so every branch that loads a scene resets
        // it to 1.
        switch (this.BtnType)
        {
            case Btn.Mainmenu:
            {
                Application.LoadLevel(0);
                Time.timeScale = 1f;
                break;
            }

            case Btn.Next_half:
            {
                Time.timeScale = 1f;
                Application.LoadLevel(1);
                break;
            }

            case Btn.Replay:
            {
                Application.LoadLevel(1);
                Time.timeScale = 1f;
                break;
            }

            case Btn.Setting:
            {
                window.SetActive(false);
                Menu_GUI.isAboutPress = true;
                break;
            }

            case Btn.Quit:
            {
                Menu_GUI.isQuit = true;
                break;
            }
        }
    }

    public virtual bool IsMobile()
    {
        bool flag = Application.platform == RuntimePlatform.IPhonePlayer;
        if (!flag)
        {
            flag = Application.platform == RuntimePlatform.Android;
        }
        return flag;
    }

    public virtual void Main()
    {
    }
}
