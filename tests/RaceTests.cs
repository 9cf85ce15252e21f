/*
 * Plays the race scene through the shared Play harness and checks what the HUD, the countdown, the
 * pause and sound buttons, the finish line and the results board show. Each test starts from a
 * fresh scene, drives it with commands such as wait, speed, cross, key and tap, then reads labels,
 * the last frame's draws, PlayerPrefs and the statics on LapTimer and GUI_Script. Output holds
 * every console line since the test began, so scene loads and ad calls can be counted or searched
 * in it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : Play
{
    /// <summary>
    /// Sorted, so a check passes whatever order the signals were drawn in; only the last frame's
    /// draws are seen.
    /// </summary>
    static string[] Textures() { return Engine.draws.Where(d => d.texture != null).Select(d => d.texture).OrderBy(t => t).ToArray(); }

    static UILabel Label(string name) { return GameObject.Find(name).GetComponent<UILabel>(); }

    [Fact]
    public void CountdownShowsASignalEachSecondThenStartsTheClockAndTheHud()
    {
        Start("PlayGame", "wait 1.5");
        // At 1.5 s only the first signal is drawn; at 2.5 s both are.
        Assert.Equal(new[] { "signalTexture1" }, Textures());
        Do("wait 1");
        Assert.Equal(new[] { "signalTexture1", "signalTexture2" }, Textures());
        Do("wait 4.5");
        // At 7 s the clock still reads 0, and 0.1 s later it reads 1, when the pause button first
        // appears.
        Assert.Equal(0, LapTimer.totTime);
        Assert.Null(Drawn("texPause"));
        Do("wait 0.1");
        Assert.Equal(1, LapTimer.totTime);
        Assert.NotNull(Drawn("texPause"));
    }

    [Fact]
    public void CountdownBoundsAreStrictAndShiftedByAnimationInReplay()
    {
        Start("PlayGame", "wait 2.1");
        // At 2.1 s the second signal is not drawn yet.
        Assert.Single(Textures());
        Start("PlayGame");
        // Set before any wait, so the first countdown frame already uses the new value.
        GameObject.Find("HUD").GetComponent<CountDown_GUI>().animationInReplay = 2;
        Do("wait 1.5");
        Assert.Empty(Textures());
        Do("wait 2");
        Assert.Equal(new[] { "signalTexture1", "signalTexture2" }, Textures());
    }

    [Fact]
    public void HudShowsTheClockInWholeSecondsAndTheSpeed()
    {
        // By 9.1 s the clock reads 3. Speed 32 is shown as 80 and 15 as 37, which is 2.5 times the
        // value with the fraction dropped, so 16 shows 40.
        Start("PlayGame", "wait 9.1", "speed 32");
        Assert.Equal("00 :03", Label("timeText").text);
        Assert.Equal("80", Label("bikeSpeed").text);
        Assert.Equal(Color.red, Label("bikeSpeed").color);
        Assert.Equal(LapTimer.myPos + "/5", Label("playerPos").text);
    }

    [Fact]
    public void TimeLabelPadsTheMinutesAndSecondsUnderTen()
    {
        Start("PlayGame", "wait 7.5");
        // Writing the clock directly tests the format: 65 becomes "01 :05", and 75 becomes "01
        // :15".
        LapTimer.totTime = 65;
        Do("wait 0.1");
        Assert.Equal("01 :05", Label("timeText").text);
        LapTimer.totTime = 75;
        Do("wait 0.1");
        Assert.Equal("01 :15", Label("timeText").text);
    }

    [Fact]
    public void SpeedIsGreenUnderFortyAndYellowFromForty()
    {
        Start("PlayGame", "speed 15");
        Assert.Equal("37", Label("bikeSpeed").text);
        Assert.Equal(Color.green, Label("bikeSpeed").color);
        Do("speed 16");
        Assert.Equal(Color.yellow, Label("bikeSpeed").color);
    }

    [Fact]
    public void PauseStopsTheClockAndItsMenuResumesReplaysOrLeaves()
    {
        Start("PlayGame", "wait 8");
        Tap("texPause");
        Assert.Equal(0f, Time.timeScale);
        // Pausing also logs an ad, and the clock stays still for the 2 s that follow.
        Assert.Contains("ad: Unity Ads video", Output);
        int time = LapTimer.totTime;
        Do("wait 2");
        Assert.Equal(time, LapTimer.totTime);
        Tap("texResume");
        Do("wait 1");
        Assert.Equal(time + 1, LapTimer.totTime);
        Tap("texPause");
        Tap("texplayAgain");
        // One load from Start and one from play again make two.
        Assert.Equal(2, Output.Split("scene: PlayGame").Length - 1);
        Assert.Equal(1f, Time.timeScale);

        Do("wait 8");
        Tap("texPause");
        Tap("texMenu");
        Assert.Contains("scene: Menu", Output);
        Assert.Contains("ad: AdMob interstitial", Output);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void SoundButtonSwitchesSoundOnAndItsIcon()
    {
        Start("PlayGame", "wait 8");
        Tap("texSoundOn");
        Do("wait 0.1");
        // The setting is stored as a string. Turning sound off logs no ad, and turning it on logs
        // one.
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Assert.Null(Drawn("texSoundOn"));
        Assert.DoesNotContain("ad:", Output);
        Tap("texSoundOff");
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.Contains("ad: AdMob interstitial", Output);
    }

    [Fact]
    public void FinishLineFreezesANamedRacerAndStoresItsTime()
    {
        Start("PlayGame", "wait 9.1", "cross John");
        // Only the racer that crossed becomes kinematic; its time is stored under its name plus
        // "Time".
        Assert.True(GameObject.Find("John").rigidbody.isKinematic);
        Assert.False(GameObject.Find("Smith").rigidbody.isKinematic);
        Assert.Equal(3, PlayerPrefs.GetInt("JohnTime"));
    }

    [Fact]
    public void RacersAreStoredInCrossingOrderThePlayerAmongThem()
    {
        Start("PlayGame", "wait 9.1", "cross Peter", "wait 2", "cross collider");
        // The slots fill in crossing order: Peter at 3 s, then the player, whose collider is
        // stored as "Player", at 5 s. The unused slot reads 0.
        Assert.Equal(new[] { 3, 5, 0 }, new[] { "Player1", "Player2", "Player3" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.Equal("Peter", LapTimer.rank1);
        Assert.Equal(2, LapTimer.myPos);
    }

    [Fact]
    public void EachRacerIsStoredOnce()
    {
        // A second crossing by the same racer or the player adds no entry.
        Start("PlayGame", "wait 9.1", "cross TomGrooser", "wait 1", "cross TomGrooser", "cross collider", "cross collider");
        Assert.Equal(new[] { 3, 4, 0 }, new[] { "Player1", "Player2", "Player3" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.Equal(new[] { "TomGrooser", "Player", "" }, new[] { LapTimer.rank1, LapTimer.rank2, LapTimer.rank3 });
    }

    [Fact]
    public void AnAiRacerLosesAndThePlayerWins()
    {
        Start("PlayGame", "wait 8", "cross Rival");
        // The loss message comes from an AI racer crossing first, and a later crossing by the
        // player still logs a win.
        Assert.Contains("You Lose the Game", Output);
        Assert.DoesNotContain("You Win the Game", Output);
        Do("cross collider");
        Assert.Contains("You Win the Game", Output);
    }

    [Fact]
    public void ResultsBoardListsTheRacersWithTheirTimesAndPlayAgainStartsAfresh()
    {
        Start("PlayGame", "wait 9.1", "cross Smith", "wait 1", "cross collider", "wait 1", "cross John", "wait 0.1");
        var board = Engine.draws.Where(d => d.kind == "Label").Select(d => d.text).ToArray();
        // Five rank labels, then "Time", then five times; empty places show "4- " and "00:00".
        Assert.Equal(new[] { "1- Smith", "2- Player", "3- John", "4- ", "5- ", "Time", "00:03", "00:04", "00:05", "00:00", "00:00" }, board);
        int time = LapTimer.totTime;
        Do("wait 2");
        Assert.Equal(time, LapTimer.totTime);
        Tap("texplayAgain");
        Assert.NotNull(Drawn("loading"));
        Assert.Contains(Engine.draws, d => d.kind == "Rotate");
        Do("wait 0.1");
        Assert.Equal("", LapTimer.rank1);
        Assert.Equal("0/5", Label("playerPos").text);
    }

    [Fact]
    public void BoardCongratulatesOnlyAWinner()
    {
        Start("PlayGame", "wait 8", "cross collider");
        Assert.Contains(Engine.draws, d => d.text == "CONGRATULATION");
    }

    [Fact]
    public void EscapePausesTheRaceButNotTheResults()
    {
        Start("PlayGame", "wait 8", "key Escape");
        Assert.True(GUI_Script.isPause);
        Assert.Equal(0f, Time.timeScale);
        // Pausing left the scale at 0, so it is put back before the next race checks that Escape
        // on the board leaves it at 1.
        Time.timeScale = 1f;
        Start("PlayGame", "wait 8", "cross collider", "key Escape");
        Assert.False(GUI_Script.isPause);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ATouchOnTheJumpButtonMakesTheBikeJump()
    {
        Start("PlayGame", "wait 0.1");
        // A touch at (5, 405), away from the button, leaves the bike still.
        Touch(new Rect(0f, 400f, 10f, 10f));
        Assert.Equal(0f, GameObject.Find("bike").rigidbody.velocity.y);
        Touch(Picture("jump").pixelInset);
        Assert.Equal(8f, GameObject.Find("bike").rigidbody.velocity.y);
    }

    [Fact]
    public void TheHudAndTheBoardAreLaidOutForTheScreenTheRaceStartsOn()
    {
        // The screen grows to 1920 x 1080 after the scene is built, and the rects follow that
        // size.
        StartResized("PlayGame", "wait 8", "cross collider");
        Assert.Equal(new Rect(1920 * 0.16f, 1080 * 0.1f, 1920 * 0.7f, 1080 * 0.8f), Drawn("texBGComp").rect);
        Assert.Equal(new Rect(1920 * 0.4f, 1080 * 0.02f, 1920 * 0.08f, 1080 * 0.05f), Drawn("timerBgRed").rect);
    }
}
