using System;

/// <summary>
/// What a levelcompleted button does when pressed.
/// </summary>
[System.Serializable]
public enum Btn
{
    Mainmenu,
    Next_half,
    Replay,
    Setting,
    Quit
}
