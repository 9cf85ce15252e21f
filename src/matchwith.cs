/*
 * Reads the player's team and the tournament stage from PlayerPrefs, looks up the stage's
 * opponent, and shows both flags and the stage image. Stage 0 to 3 selects the group 1, group 2,
 * semifinal or final opponent key. Both team numbers are copied to the "playerteam" and
 * "oppentsteam" keys.
 */
using System;
using UnityEngine;

[System.Serializable]
public class matchwith : MonoBehaviour
{
    [NonSerialized]
    public static int p_flage_no;
    [NonSerialized]
    public static int op_flage_no;
    public GUITexture playerflages_guitexture;
    public GUITexture oppontflages_guitexture;
    public Texture2D[] flages_texture2d;
    public GUITexture match_status_gui;
    public Texture2D[] match_status;

    public matchwith()
    {
    }

    static matchwith()
    {
    }

    public virtual void Start()
    {
        oponect_team_selection();
    }

    public virtual void oponect_team_selection()
    {
        // Unset keys read as 0, so an empty save shows flag 0 at stage 0.
        p_flage_no = PlayerPrefs.GetInt("player_tournament");
        int stage = PlayerPrefs.GetInt("status_tounament");
        PlayerPrefs.SetInt("playerteam", p_flage_no);
        if (stage == 0)
        {
            op_flage_no = PlayerPrefs.GetInt("oponent_tournament_group1");
            PlayerPrefs.SetInt("oppentsteam", op_flage_no);
        }
        else
        {
            if (stage == 1)
            {
                op_flage_no = PlayerPrefs.GetInt("oponent_tournament_group2");
                PlayerPrefs.SetInt("oppentsteam", op_flage_no);
            }
            else
            {
                if (stage == 2)
                {
                    op_flage_no = PlayerPrefs.GetInt("oponent_tournament_semifinal");
                    PlayerPrefs.SetInt("oppentsteam", op_flage_no);
                }
                else
                {
                    if (stage == 3)
                    {
                        op_flage_no = PlayerPrefs.GetInt("oponent_tournament_final");
                        PlayerPrefs.SetInt("oppentsteam", op_flage_no);
                    }
                }
            }
        }
        // Both team numbers and the stage are used directly as array indices, so flages_texture2d
        // and match_status need entries for every value stored. For a stage outside 0 to 3,
        // op_flage_no keeps its previous static value.
        playerflages_guitexture.texture = this.flages_texture2d[p_flage_no];
        oppontflages_guitexture.texture = this.flages_texture2d[op_flage_no];
        match_status_gui.texture = this.match_status[stage];
    }

    public virtual void Main()
    {
    }
}
