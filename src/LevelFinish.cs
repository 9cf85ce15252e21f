/*
 * Records the order in which racers cross a finish trigger. Start clears five saved finish-time
 * slots and the LapTimer rank names. Each racer that enters the trigger for the first time takes
 * the next position. Its LapTimer.totTime is saved under that position's key, and setRank stores
 * its name in the matching rank.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelFinish : MonoBehaviour
{
    /// <summary>
    /// Count of racers finished so far. It is incremented before each save, so the first finisher
    /// gets position 1.
    /// </summary>
    private int player;
    /// <summary>
    /// One flag per racer. Each is cleared once that racer finishes, so a later entry into the
    /// trigger doesn't take another position.
    /// </summary>
    private bool player1 = true;
    private bool player2 = true;
    private bool player3 = true;
    private bool player4 = true;
    private bool player5 = true;

    public virtual void Start()
    {
        for (var i = 1; i <= 5; i++)
        {
            PlayerPrefs.SetInt("Player" + i, 0);
        }
        LapTimer.rank1 = LapTimer.rank2 = LapTimer.rank3 = LapTimer.rank4 = LapTimer.rank5 = string.Empty;
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider obj)
    {
        Debug.Log(obj.collider.name);
        // Only the four tagged opponents and an object whose collider is named "collider" count;
        // anything else entering is ignored.
        if ((obj.gameObject.tag == "John") || (obj.gameObject.tag == "Smith") || (obj.gameObject.tag == "TomGrooser") || (obj.gameObject.tag == "Peter") || (obj.collider.name == "collider")) {
            if ((player1 && (obj.gameObject.tag == "John"))) {
                player1 = false;
                player++;
                // For example, with two racers already finished, player becomes 3 and the time is
                // saved under "Player3".
                PlayerPrefs.SetInt("Player" + player, LapTimer.totTime);
                setRank("John");
            }
            if ((player2 && (obj.gameObject.tag == "Smith"))) {
                player2 = false;
                player++;
                PlayerPrefs.SetInt("Player" + player, LapTimer.totTime);
                setRank("Smith");
            }
            if ((player3 && (obj.gameObject.tag == "TomGrooser"))) {
                player3 = false;
                player++;
                PlayerPrefs.SetInt("Player" + player, LapTimer.totTime);
                setRank("TomGrooser");
            }
            if ((player4 && (obj.gameObject.tag == "Peter"))) {
                player4 = false;
                player++;
                PlayerPrefs.SetInt("Player" + player, LapTimer.totTime);
                setRank("Peter");
            }
            if (player5 && (obj.collider.name == "collider")) {
                player5 = false;
                player++;
                PlayerPrefs.SetInt("Player" + player, LapTimer.totTime);
                setRank("Player");
                // When the player's own car finishes, its position is kept and the level is marked
                // complete.
                LapTimer.myPos = player;
                LapTimer.isLevelComp = true;
                Debug.Log("sss");
            }
        }
    }

    /// <summary>
    /// The racer who has just crossed takes the rank of the latest finishing position.
    /// </summary>
    public virtual void setRank(string name)
    {
        // A count above 5 leaves every rank unchanged.
        if (player == 1) {
            LapTimer.rank1 = name;
        } else if (player == 2) {
            LapTimer.rank2 = name;
        } else if (player == 3) {
            LapTimer.rank3 = name;
        } else if (player == 4) {
            LapTimer.rank4 = name;
        } else if (player == 5) {
            LapTimer.rank5 = name;
        }
    }

    public virtual void Main()
    {
    }

    public LevelFinish()
    {
        player1 = true;
        player2 = true;
        player3 = true;
        player4 = true;
        player5 = true;
    }
}
