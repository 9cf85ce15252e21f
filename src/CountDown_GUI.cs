/*
 * Draws a four-step countdown in the middle of the screen, one texture for each one-second window
 * after the level loads. The windows start at `animationInReplay` seconds, so a non-zero value
 * delays the whole sequence. Each texture has its own counter field, and the counter grows its
 * rectangle on every `OnGUI` call. The counters are never reset, so a texture that is shown again
 * keeps its last size.
 */
using System;
using UnityEngine;

[Serializable]
public class CountDown_GUI : MonoBehaviour
{
	public int oneI;

	public int secondI;

	public int thirdI;

	public int goI;

	public Texture signalTexture1;

	public Texture signalTexture2;

	public Texture signalTexture3;

	public Texture signalTexture4;

	public int animationInReplay;

	/// <summary>
	/// Each window is open at both ends: at exactly 1, 2, 3, 4 or 5 seconds past the offset,
	/// nothing is drawn. After the fourth window, nothing is drawn at all.
	/// </summary>
	public virtual void OnGUI()
	{
		if (!(Time.timeSinceLevelLoad <= 1 + animationInReplay) && !(Time.timeSinceLevelLoad >= 2 + animationInReplay))
		{
			float num = (float)Screen.width * 0.45f;
			// The counter goes up four times per call, and the rectangle grows with it. With
			// `oneI` at 0 the rectangle is (0.45W, 0.4H, 0.1W+2, 0.1H+3) and `oneI` ends at 4. The
			// next call gives (0.45W-2, 0.4H-2, 0.1W+6, 0.1H+7). The horizontal centre stays near
			// half the screen width. `OnGUI` can run more than once per frame, so the growth rate
			// follows the number of GUI events, not time.
			int num2 = oneI++;
			float l = num - num2 / 2;
			float num3 = (float)Screen.height * 0.4f;
			int num4 = oneI++;
			float t = num3 - num4 / 2;
			float num5 = (float)Screen.width * 0.1f;
			int num6 = oneI++;
			float w = num5 + num6;
			float num7 = (float)Screen.height * 0.1f;
			int num8 = oneI++;
			
			GUI.DrawTexture(new Rect(l, t, w, num7 + num8), signalTexture1);
		}
		else if (!(Time.timeSinceLevelLoad <= 2 + animationInReplay) && !(Time.timeSinceLevelLoad >= 3 + animationInReplay))
		{
			float num13 = (float)Screen.width * 0.45f;
			int num2 = secondI++;
			float l = num13 - num2 / 2;
			float num3 = (float)Screen.height * 0.4f;
			int num4 = secondI++;
			float t = num3 - num4 / 2;
			float num5 = (float)Screen.width * 0.1f;
			int num6 = secondI++;
			float w = num5 + num6;
			float num7 = (float)Screen.height * 0.1f;
			int num8 = secondI++;
			
			GUI.DrawTexture(new Rect(l, t, w, num7 + num8), signalTexture2);
		}
		else if (!(Time.timeSinceLevelLoad <= 3 + animationInReplay) && !(Time.timeSinceLevelLoad >= 4 + animationInReplay))
		{
			float num18 = (float)Screen.width * 0.45f;
			int num2 = thirdI++;
			float l = num18 - num2 / 2;
			float num3 = (float)Screen.height * 0.4f;
			int num4 = thirdI++;
			float num19 = num3 - num4 / 2;
			float num5 = (float)Screen.width * 0.1f;
			int num6 = thirdI++;
			float w = num5 + num6;
			float num7 = (float)Screen.height * 0.1f;
			int num8 = thirdI++;
			
			GUI.DrawTexture(new Rect(l, num19, w, num7 + num8), signalTexture3);
		}
		else if (!(Time.timeSinceLevelLoad <= 4 + animationInReplay) && !(Time.timeSinceLevelLoad >= 5 + animationInReplay))
		{
			float num23 = (float)Screen.width * 0.45f;
			int num2 = goI++;
			float l = num23 - num2 / 2;
			float num3 = (float)Screen.height * 0.4f;
			int num4 = goI++;
			float num24 = num3 - num4 / 2;
			float num5 = (float)Screen.width * 0.1f;
			int num6 = goI++;
			float w = num5 + num6;
			float num7 = (float)Screen.height * 0.1f;
			int num8 = goI++;
			
			GUI.DrawTexture(new Rect(l, num24, w, num7 + num8), signalTexture4);
		}
	}
}
