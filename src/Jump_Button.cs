/*
 * Adds an upward jump impulse to the player object's rigidbody whenever a touch begins on this
 * object's GUI texture. Each new touch that lands on the button in the same frame adds its own
 * impulse.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Jump_Button : MonoBehaviour
{
    public GameObject player;

    public float jumpForce;

    public Jump_Button()
    {
    }

    public virtual void Update()
    {
        int i = 0;
        for (int j = Input.touchCount; i < j; i++)
        {
            Touch touch = Input.touches[i];
            if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
            {
                player.rigidbody.AddForce(0f, jumpForce, 0f, ForceMode.Impulse);
            }
        }
    }

    public virtual void Main()
    {
    }
}
