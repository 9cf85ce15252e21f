/*
 * Runs the race HUD through the Unity GUI. It draws a pause button and a sound toggle, writes the
 * lap time, ranks and speed into UI labels, and shows the pause and level-complete overlays. The
 * race state is read from `LapTimer` statics. Pausing is stored in the static `isPause` and frozen
 * through `Time.timeScale`, and either the pause button or Escape in `Update` can set it. A
 * spinning loading icon appears once a scene load has been requested from an overlay.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_Script : MonoBehaviour
{
	private float SW;

	private float SH;

	public GUIStyle texPause;

	public Texture texBGPause;

	public GUIStyle texResume;

	public GUIStyle texMenu;

	public Texture texBGFailed;

	public GUIStyle texRetry;

	public Texture texBGComp;

	public Texture newImageBoard;

	public GUIStyle texplayAgain;

	public GUIStyle headtingText;

	public GUIStyle compText;

	private int hour;

	private int min;

	private int sec;

	public Texture2D loading;

	public Texture2D track;

	private bool loadingStatus;

	private bool runOnce;

	private int i;

	public float x;

	public float y;

	public float width;

	public float height;

	/// <summary>
	/// A static field, so every instance shares one pause flag. `NonSerialized` keeps it out of
	/// Unity serialization.
	/// </summary>
	[NonSerialized]
	public static bool isPause;

	public GUIStyle texSoundOn;

	public GUIStyle texSoundOff;

	public GameObject bike;

	public UILabel timeText;

	public UILabel bikeSpeed;

	public UILabel playerPos;

	public UILabel rank1_text;

	public UILabel rank2_text;

	public UILabel rank3_text;

	public UILabel rank4_text;

	public UILabel rank5_text;

	public UIPanel panel;

	public virtual void Start()
	{
		// Screen size is read once here, at start, so later resolution or orientation changes do
		// not move the controls.
		SW = Screen.width;
		SH = Screen.height;
		isPause = false;
		loadingStatus = false;
		runOnce = false;
		// Start writes "True" on every scene load, so the sound toggle always begins in the on
		// state.
		PlayerPrefs.SetString("SoundOn", "True");
		if (PlayerPrefs.GetString("SoundOn") == string.Empty || PlayerPrefs.GetString("SoundOn") == null)
		{
			PlayerPrefs.SetString("SoundOn", "True");
			PlayerPrefs.Save();
		}
	}

	public virtual void OnGUI()
	{
		// The pause and sound buttons, the time label and the UI panel are only active while the
		// race is running. Being paused, failed, out of time or complete hides them.
		if (!isPause && !LapTimer.isLevelFailed && !LapTimer.isTimeUp && !LapTimer.isLevelComp)
		{
			if (GUI.Button(new Rect(SW - SH * 0.119f, SH * 0.02f, SH * 0.1f, SH * 0.09f), string.Empty, texPause))
			{
				isPause = true;
				// A time scale of 0 stops scaled time and physics until an overlay button sets it
				// back to 1.
				Time.timeScale = 0;
				AdManager.showUnityAd();
			}
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				if (GUI.Button(new Rect(SW * 0.01f, SH * 0.02f, SH * 0.1f, SH * 0.09f), string.Empty, texSoundOn))
				{
					PlayerPrefs.SetString("SoundOn", "False");
					PlayerPrefs.Save();
				}
			}
			else if (GUI.Button(new Rect(SW * 0.01f, SH * 0.02f, SH * 0.1f, SH * 0.09f), string.Empty, texSoundOff))
			{
				PlayerPrefs.SetString("SoundOn", "True");
				PlayerPrefs.Save();
				AdManager.showAdMobAd();
			}
			if (LapTimer.totTime > 0)
			{
				// `totTime` is treated as seconds. Seconds below 10 get an extra "0", so 5 seconds
				// shows as ":05" instead of ":5".
				if (LapTimer.totTime % 60 > 9)
				{
					timeText.text = "0" + (LapTimer.totTime / 60) + " :" + (LapTimer.totTime % 60);
				}
				else
				{
					timeText.text = "0" + (LapTimer.totTime / 60) + " :0" + (LapTimer.totTime % 60);
				}
			}
			panel.enabled = true;
		}
		else
		{
			panel.enabled = false;
		}
		// Ranks, position and speed are refreshed every call, even while the HUD panel is
		// disabled.
		playerPos.text = string.Empty + LapTimer.myPos + "/5";
		rank1_text.text = string.Empty + LapTimer.rank1;
		rank2_text.text = string.Empty + LapTimer.rank2;
		rank3_text.text = string.Empty + LapTimer.rank3;
		rank4_text.text = string.Empty + LapTimer.rank4;
		rank5_text.text = string.Empty + LapTimer.rank5;
		// The speed is rounded to two decimals, truncated to an int, then scaled by 2.5 and
		// truncated again. For example, a magnitude of 20.347 becomes 20.35, then 20, then 50,
		// which shows yellow. Below 40 is green and 80 or more is red.
		int velocity = (int)(Mathf.Round(bike.rigidbody.velocity.magnitude * 100) / 100);
		int speed = (int)(velocity * 2.5f);
		if (speed < 40)
		{
			bikeSpeed.color = Color.green;
		}
		else if (speed < 80)
		{
			bikeSpeed.color = Color.yellow;
		}
		else
		{
			bikeSpeed.color = Color.red;
		}
		bikeSpeed.text = string.Empty + speed;
		if (isPause)
		{
			GUI.DrawTexture(new Rect(SW * 0.15f, SH * 0.17f, SW * 0.7f, SH * 0.65f), texBGPause);
			if (GUI.Button(new Rect(SW * 0.52f, SH * 0.27f + SH * 0.3f, SW * 0.28f, SH * 0.16f), string.Empty, texplayAgain))
			{
				loadingStatus = true;
				// The time scale stays changed across `LoadLevel`, so it is restored to 1 before
				// loading. Otherwise the new scene would start frozen.
				Time.timeScale = 1;
				Application.LoadLevel("PlayGame");
			}
			if (GUI.Button(new Rect(SW * 0.37f, SH * 0.07f + SH * 0.3f, SW * 0.28f, SH * 0.16f), string.Empty, texResume))
			{
				Time.timeScale = 1;
				isPause = false;
			}
			if (GUI.Button(new Rect(SW * 0.21f, SH * 0.27f + SH * 0.3f, SW * 0.28f, SH * 0.16f), string.Empty, texMenu))
			{
				Time.timeScale = 1;
				Application.LoadLevel("Menu");
				AdManager.showAdMobAd();
			}
		}
		if (LapTimer.isLevelComp)
		{
			GUI.DrawTexture(new Rect(SW * 0.16f, SH * 0.1f, SW * 0.7f, SH * 0.8f), texBGComp);
			int bestTime = PlayerPrefs.GetInt("time", 0);
			if (LapTimer.rank1 == "Player")
			{
				// The heading only appears when the first-place name equals the literal "Player".
				GUI.Label(new Rect(SW * 0.35f, SH * 0.32f, 300f, 300f), "CONGRATULATION", compText);
			}
			compText.fontSize = (int)(SW * 0.025f);
			headtingText.fontSize = (int)(SW * 0.025f);
			setTime(bestTime);
			// Rank names come from the PlayerPrefs keys "rank-1" to "rank-5". The finish times
			// come from "Player1" to "Player5" and are drawn beside them on the same rows.
			GUI.Label(new Rect(SW * 0.24f, SH * 0.38f, 300f, 300f), "1- " + PlayerPrefs.GetString("rank-1", null), headtingText);
			GUI.Label(new Rect(SW * 0.24f, SH * 0.45f, 300f, 300f), "2- " + PlayerPrefs.GetString("rank-2", null), headtingText);
			GUI.Label(new Rect(SW * 0.24f, SH * 0.51f, 300f, 300f), "3- " + PlayerPrefs.GetString("rank-3", null), headtingText);
			GUI.Label(new Rect(SW * 0.24f, SH * 0.57f, 300f, 300f), "4- " + PlayerPrefs.GetString("rank-4", null), headtingText);
			GUI.Label(new Rect(SW * 0.24f, SH * 0.63f, 300f, 300f), "5- " + PlayerPrefs.GetString("rank-5", null), headtingText);
			setTime(LapTimer.totTime);
			GUI.Label(new Rect(SW * 0.67f, SH * 0.32f, 300f, 300f), "Time", headtingText);
			// Stored times are whole seconds, split into minutes and seconds. For example, 83
			// shows as "01:23" and 65 shows as "01:05".
			int time1 = PlayerPrefs.GetInt("Player1", 0);
			int min1 = time1 / 60;
			int sec1 = time1 % 60;
			if (sec1 > 9)
			{
				GUI.Label(new Rect(SW * 0.68f, SH * 0.38f, 300f, 300f), "0" + min1 + ":" + sec1, compText);
			}
			else
			{
				GUI.Label(new Rect(SW * 0.68f, SH * 0.38f, 300f, 300f), "0" + min1 + ":0" + sec1, compText);
			}
			int time2 = PlayerPrefs.GetInt("Player2", 0);
			int min2 = time2 / 60;
			int sec2 = time2 % 60;
			if (sec2 > 9)
			{
				GUI.Label(new Rect(SW * 0.68f, SH * 0.45f, 300f, 300f), "0" + min2 + ":" + sec2, compText);
			}
			else
			{
				GUI.Label(new Rect(SW * 0.68f, SH * 0.45f, 300f, 300f), "0" + min2 + ":0" + sec2, compText);
			}
			int time3 = PlayerPrefs.GetInt("Player3", 0);
			int min3 = time3 / 60;
			int sec3 = time3 % 60;
			if (sec3 > 9)
			{
				GUI.Label(new Rect(SW * 0.68f, SH * 0.51f, 300f, 300f), "0" + min3 + ":" + sec3, compText);
			}
			else
			{
				GUI.Label(new Rect(SW * 0.68f, SH * 0.51f, 300f, 300f), "0" + min3 + ":0" + sec3, compText);
			}
			int time4 = PlayerPrefs.GetInt("Player4", 0);
			int min4 = time4 / 60;
			int sec4 = time4 % 60;
			if (sec4 > 9)
			{
				GUI.Label(new Rect(SW * 0.68f, SH * 0.57f, 300f, 300f), "0" + min4 + ":" + sec4, compText);
			}
			else
			{
				GUI.Label(new Rect(SW * 0.68f, SH * 0.57f, 300f, 300f), "0" + min4 + ":0" + sec4, compText);
			}
			int time5 = PlayerPrefs.GetInt("Player5", 0);
			int min5 = time5 / 60;
			int sec5 = time5 % 60;
			if (sec5 > 9)
			{
				GUI.Label(new Rect(SW * 0.68f, SH * 0.63f, 300f, 300f), "0" + min5 + ":" + sec5, compText);
			}
			else
			{
				GUI.Label(new Rect(SW * 0.68f, SH * 0.63f, 300f, 300f), "0" + min5 + ":0" + sec5, compText);
			}
			if (GUI.Button(new Rect(SW * 0.58f, SH * 0.42f + SH * 0.3f, SW * 0.2f, SH * 0.1f), string.Empty, texplayAgain))
			{
				loadingStatus = true;
				Application.LoadLevel("PlayGame");
			}
			if (GUI.Button(new Rect(SW * 0.23f, SH * 0.42f + SH * 0.3f, SW * 0.2f, SH * 0.1f), string.Empty, texMenu))
			{
				loadingStatus = true;
				Application.LoadLevel("Menu");
				AdManager.showAdMobAd();
			}
		}
		// The pivot is the centre of the square icon in the top-right corner: x = 0.95W and y =
		// 0.05W.
		float pivotX = Screen.width - Screen.width * 0.1f + Screen.width * 0.1f / 2;
		float pivotY = Screen.width * 0.1f / 2;
		if (loadingStatus)
		{
			// `i` goes up here and again below, so the angle steps by 20 degrees per call while
			// loading. The rotation changes the GUI matrix for the rest of this call, and the icon
			// is drawn last so only it turns.
			GUIUtility.RotateAroundPivot(i++ * 10, new Vector2(pivotX, pivotY));
			GUI.DrawTexture(new Rect(Screen.width - Screen.width * 0.1f, 0f, Screen.width * 0.1f, Screen.width * 0.1f), loading);
		}
		i++;
	}

	/// <summary>
	/// Splits a seconds value into the `min` and `sec` fields. For example, 125 gives min 2 and sec
	/// 5.
	/// </summary>
	public virtual void setTime(float time)
	{
		sec = (int)(time % 60);
		min = (int)(time / 60);
	}

	/// <summary>
	/// Values up to 9 come back as a string with a leading zero, for example 7 gives "07". Larger
	/// values come back as the boxed float.
	/// </summary>
	public virtual object setTimeFormate(float time)
	{
		return (time <= 9) ? "0" + time : (object)time;
	}

	public virtual void Update()
	{
		// Unlike the on-screen button, Escape pauses even after a fail or time-up; only level
		// completion blocks it.
		if (Input.GetKeyDown(KeyCode.Escape) && !LapTimer.isLevelComp)
		{
			isPause = true;
			Time.timeScale = 0;
			AdManager.showUnityAd();
		}
	}
}
