/*
 * Drives the Menu scene through the Play helpers. It covers the settings panel storing simulation
 * and sensitivity and showing them again on the next visit, the quit dialog, and button textures,
 * sound and scene loads. It also covers the auto/manual radio pair, touch input on a phone, Escape
 * and the panel's layout.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void SettingsPanelStoresSimulationAndSensitivityAndStartReadsThemBack()
    {
        Start("Menu", "wait 0.1");
        Press("Settings");
        // GameObject.Find sees only active objects, so null here means the menu's buttons were
        // hidden.
        Assert.Null(GameObject.Find("Play"));
        Assert.NotNull(Drawn("bgSetting"));
        Tap("autoStyle");
        // Simulation is stored as the string "False" or "True", not as an int.
        Assert.Equal("False", PlayerPrefs.GetString("simulation"));
        Assert.Equal("False", Drawn("manualStyle").text);
        var bar = Drawn("backstyle").rect;
        // A click inside the scrollbar's first 200 by 20 pixels must leave sensitivity at some
        // value other than 50.
        Click(new Rect(bar.x, bar.y, 200f, 20f));
        int sensitivity = PlayerPrefs.GetInt("sonsitivity");
        Assert.NotEqual(50, sensitivity);
        Tap("saveBtn");
        Assert.NotNull(GameObject.Find("Play"));

        Start("Menu", "wait 0.1");
        Press("Settings");
        Assert.Equal("True", Drawn("autoStyle").text);
        Assert.Equal("" + sensitivity, Drawn("backstyle").text);
    }

    [Fact]
    public void QuitDialogNoClosesItAndYesQuits()
    {
        Start("Menu", "wait 0.1");
        Press("Quit");
        Assert.NotNull(Drawn("texQuitBG"));
        Tap("texNo");
        // Draws hold only the last frame's calls, so one more frame has to run before the closed
        // dialog drops out of them.
        Do("wait 0.1");
        Assert.Null(Drawn("texQuitBG"));
        Assert.False(Engine.quit);
        Press("Quit");
        Tap("texQuit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MenuButtonShowsItsPressedTextureSoundsWhenSoundIsOnAndLoadsItsScene()
    {
        Start("Menu", "wait 0.1");
        Press("Quit");
        Assert.Equal("Quit pressed", Picture("Quit").texture.name);
        Assert.DoesNotContain("sound:", Output);
        // No sound plays until SoundOn is stored, and here it is stored as the string "True".
        Do("set SoundOn True");
        // With a time scale of 0, game time stops advancing, so pressing Play must set the scale
        // back to 1.
        Time.timeScale = 0f;
        Press("Play");
        Assert.Contains("sound: click_BtnSound", Output);
        Assert.Contains("scene: Garage", Output);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void AutoAndManualActAsARadioPair()
    {
        Start("Menu", "set simulation False", "wait 0.1");
        Press("Settings");
        Assert.Equal(new[] { "True", "False" }, new[] { Drawn("autoStyle").text, Drawn("manualStyle").text });
        Tap("manualStyle");
        Do("wait 0.1");
        Assert.Equal(new[] { "False", "True" }, new[] { Drawn("autoStyle").text, Drawn("manualStyle").text });
        Assert.Equal("True", PlayerPrefs.GetString("simulation"));
        Tap("manualStyle");
        Do("wait 0.1");
        Assert.Equal("True", Drawn("autoStyle").text);
        Assert.Equal("False", PlayerPrefs.GetString("simulation"));
    }

    [Fact]
    public void OnAPhoneTheMouseIsSkippedAndATouchEndedOnTheButtonActs()
    {
        Application.platform = RuntimePlatform.Android;
        Start("Menu", "wait 0.1");
        Press("Mainmenu");
        // Only Start has logged "scene: Menu" so far, because on Android the mouse press does
        // nothing. A touch in the top-left corner then misses every button, and a touch ended on
        // Mainmenu loads the menu a second time.
        Assert.Equal(1, Output.Split("scene: Menu").Length - 1);
        Touch(new Rect(0f, 0f, 10f, 10f));
        Touch(Picture("Mainmenu").pixelInset);
        Assert.Equal(2, Output.Split("scene: Menu").Length - 1);
    }

    [Fact]
    public void EscapeClosesTheSettingsPanelAndOnThePlainMenuQuits()
    {
        Start("Menu", "wait 0.1");
        Press("Settings");
        Do("key Escape", "wait 0.1");
        Assert.NotNull(GameObject.Find("Play"));
        Assert.Null(Drawn("bgSetting"));
        Assert.False(Engine.quit);
        Do("key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheSettingsPanelIsLaidOutForTheScreenTheMenuStartsOn()
    {
        StartResized("Menu", "wait 0.1");
        Press("Settings");
        // These are fractions of a 1920 by 1080 screen: 307.2, 194.4, and 1344 by 756.
        Assert.Equal(new Rect(1920 * 0.16f, 1080 * 0.18f, 1920 * 0.7f, 1080 * 0.7f), Drawn("bgSetting").rect);
    }
}
