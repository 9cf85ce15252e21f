/*
 * Runs the garage screen, where the player picks a body paint and a wheel colour. `Start` builds
 * eight rectangles: indexes 0–3 are body swatches and 4–7 are wheel swatches. Each index is also
 * the slot in `colors` and the value saved under "selectedBody" or "selectedWheel" in PlayerPrefs.
 * `Start` must run before `OnGUI` because the rectangles are created there. Each `OnGUI` draws the
 * swatches, lays invisible buttons over them, and then draws the highlight from the saved
 * preference.
 */
using System;
using UnityEngine;

[Serializable]
public class Gardge_GUI : MonoBehaviour
{
	public GUIStyle leftStyle;

	public GUIStyle rigthStyle;

	public GUIStyle race;

	public GUIStyle back;

	public Texture redStyle;

	public Texture blueStyle;

	public Texture yellowStyle;

	public Texture whiteStyle;

	/// <summary>
	/// The rectangle index doubles as the material index, so `colors` needs at least eight entries.
	/// </summary>
	private Rect[] rects;

	public Texture blackWheel;

	public Texture blueWheel;

	public GameObject body;

	public GameObject[] wheel;

	private int selectedIndex1;

	private int selectedIndex2;

	public Texture selectTexture;

	public Texture selectWheelTexture;

	public Material[] colors;

	public float x;

	public float y;

	public GUIStyle emptyStyle;

	public Texture yellowWheel;

	public Texture redWheel;

	private float SW;

	private float SH;

	public Gardge_GUI()
	{
		// 4 matches the PlayerPrefs default for the wheel, the first wheel swatch.
		selectedIndex2 = 4;
	}

	public virtual void Start()
	{
		SW = Screen.width;
		SH = Screen.height;
		rects = new Rect[8];
		// Swatch heights scale with screen width, so their shape stays the same at any resolution.
		// Body swatches are 0.1W by 0.064W and wheel swatches are 0.085W square.
		rects[0] = new Rect(Screen.width * 0.01f, Screen.height * 0.15f, Screen.width * 0.1f, Screen.width * 0.064f);
		rects[1] = new Rect(Screen.width * 0.12f, Screen.height * 0.15f, Screen.width * 0.1f, Screen.width * 0.064f);
		rects[2] = new Rect(Screen.width * 0.23f, Screen.height * 0.15f, Screen.width * 0.1f, Screen.width * 0.064f);
		rects[3] = new Rect(Screen.width * 0.34f, Screen.height * 0.15f, Screen.width * 0.1f, Screen.width * 0.064f);
		rects[4] = new Rect(Screen.width * 0.56f, Screen.height * 0.15f, Screen.width * 0.085f, Screen.width * 0.085f);
		rects[5] = new Rect(Screen.width * 0.67f, Screen.height * 0.15f, Screen.width * 0.085f, Screen.width * 0.085f);
		rects[6] = new Rect(Screen.width * 0.78f, Screen.height * 0.15f, Screen.width * 0.085f, Screen.width * 0.085f);
		rects[7] = new Rect(Screen.width * 0.89f, Screen.height * 0.15f, Screen.width * 0.085f, Screen.width * 0.085f);
		// The saved index goes into `colors` unchecked, so a stored value outside the array throws
		// an IndexOutOfRangeException.
		body.renderer.material = colors[PlayerPrefs.GetInt("selectedBody", 0)];
		int num = 0;
		while (num < wheel.Length)
		{
			wheel[num].renderer.material = colors[PlayerPrefs.GetInt("selectedWheel", 4)];
			num++;
		}
	}

	/// <summary>
	/// Draws only the images. `setClick` puts buttons over the same rectangles, and the selection
	/// marker is drawn on top of both.
	/// </summary>
	public virtual void setTexture()
	{
		GUI.DrawTexture(rects[0], redStyle);
		GUI.DrawTexture(rects[1], blueStyle);
		GUI.DrawTexture(rects[2], yellowStyle);
		GUI.DrawTexture(rects[3], whiteStyle);
		GUI.DrawTexture(rects[4], redWheel);
		GUI.DrawTexture(rects[5], blueWheel);
		GUI.DrawTexture(rects[6], yellowWheel);
		GUI.DrawTexture(rects[7], blackWheel);
	}

	/// <summary>
	/// Applies the material and saves the index, so `Start` restores the choice when the scene
	/// loads again.
	/// </summary>
	public virtual void setCarShape(int carIndex)
	{
		body.renderer.material = colors[carIndex];
		PlayerPrefs.SetInt("selectedBody", carIndex);
	}

	public virtual void setWheelShape(int wheelIndex)
	{
		int num = 0;
		while (num < wheel.Length)
		{
			wheel[num].renderer.material = colors[wheelIndex];
			num++;
		}
		PlayerPrefs.SetInt("selectedWheel", wheelIndex);
	}

	public virtual void setClick()
	{
		if (GUI.Button(rects[0], string.Empty, emptyStyle))
		{
			selectedIndex1 = 0;
			setCarShape(selectedIndex1);
		}
		if (GUI.Button(rects[1], string.Empty, emptyStyle))
		{
			selectedIndex1 = 1;
			setCarShape(selectedIndex1);
		}
		if (GUI.Button(rects[2], string.Empty, emptyStyle))
		{
			selectedIndex1 = 2;
			setCarShape(selectedIndex1);
		}
		if (GUI.Button(rects[3], string.Empty, emptyStyle))
		{
			selectedIndex1 = 3;
			setCarShape(selectedIndex1);
		}
		// Does the same as `setWheelShape(4)`, written inline.
		if (GUI.Button(rects[4], string.Empty, emptyStyle))
		{
			selectedIndex2 = 4;
			int num = 0;
			while (num < wheel.Length)
			{
				wheel[num].renderer.material = colors[selectedIndex2];
				num++;
			}
			PlayerPrefs.SetInt("selectedWheel", selectedIndex2);
		}
		if (GUI.Button(rects[5], string.Empty, emptyStyle))
		{
			selectedIndex2 = 5;
			setWheelShape(selectedIndex2);
		}
		if (GUI.Button(rects[6], string.Empty, emptyStyle))
		{
			selectedIndex2 = 6;
			setWheelShape(selectedIndex2);
		}
		if (GUI.Button(rects[7], string.Empty, emptyStyle))
		{
			selectedIndex2 = 7;
			setWheelShape(selectedIndex2);
		}
	}

	public virtual void OnGUI()
	{
		// Font size tracks 4% of screen width. These two button results are ignored, so they act
		// as headings.
		leftStyle.fontSize = (int)(SW * 0.04f);
		rigthStyle.fontSize = (int)(SW * 0.04f);
		GUI.Button(new Rect(0f, SH * 0.07f, SW * 0.5f, SH * 0.1f), "CAR PAINT", leftStyle);
		GUI.Button(new Rect(SW - SW * 0.5f, SH * 0.07f, SW * 0.5f, SH * 0.1f), "WHEEL DESIGN", rigthStyle);
		setTexture();
		setClick();
		// The highlight is read back from PlayerPrefs after `setClick`, so a click shows its
		// marker in the same call.
		GUI.DrawTexture(rects[PlayerPrefs.GetInt("selectedBody", 0)], selectTexture);
		GUI.DrawTexture(rects[PlayerPrefs.GetInt("selectedWheel", 4)], selectWheelTexture);
		// Race loads the PlayGame scene and Back returns to Menu. The choices are already saved by
		// this point.
		if (GUI.Button(new Rect(SW * 0.69f, SH * 0.35f + SH * 0.3f, SW * 0.28f, SH * 0.16f), string.Empty, race))
		{
			Application.LoadLevel("PlayGame");
		}
		if (GUI.Button(new Rect(SW * 0.03f, SH * 0.35f + SH * 0.3f, SW * 0.28f, SH * 0.16f), string.Empty, back))
		{
			Application.LoadLevel("Menu");
		}
	}
}
