/*
 * Checks the Garage and Loading scenes through the Play helpers. It covers body and wheel choices,
 * which are stored as indexes and applied again on the next visit, the Loading scene opening
 * PlayGame, the match-up read from stored tournament keys, and where the race button is laid out.
 */
using UnityEngine;
using Xunit;

public class GarageTests : Play
{
    [Fact]
    public void SwatchesPaintTheBikeAreHighlightedStoredAndRestored()
    {
        Start("Garage", "wait 0.1");
        Tap("blueStyle");
        Tap("yellowWheel");
        // These are indexes into the Garage colors array: 1 is "blue" and 6 is "yellow wheel".
        Assert.Equal(1, PlayerPrefs.GetInt("selectedBody"));
        Assert.Equal(6, PlayerPrefs.GetInt("selectedWheel"));
        // The highlight texture is drawn on the rect of the swatch that was chosen.
        Assert.Equal(Drawn("blueStyle").rect, Drawn("selectTexture").rect);
        Assert.Equal(Drawn("yellowWheel").rect, Drawn("selectWheelTexture").rect);
        Tap("back");
        Assert.Contains("scene: Menu", Output);

        // PlayerPrefs lasts across the scene change, so the rebuilt garage paints the bike from
        // the stored indexes.
        Start("Garage", "wait 0.1");
        Assert.Equal("blue", GameObject.Find("body").renderer.material.name);
        Assert.Equal("yellow wheel", GameObject.Find("front wheel").renderer.material.name);
        Assert.Equal("yellow wheel", GameObject.Find("back wheel").renderer.material.name);
        Tap("race");
        Assert.Contains("scene: PlayGame", Output);
    }

    [Fact]
    public void LoadingScreenLoadsTheRace()
    {
        Start("Loading", "wait 0.2");
        Assert.Contains("scene: PlayGame", Output);
    }

    [Fact]
    public void MatchUpShowsBothFlagsAndTheStageAndStoresTheTeams()
    {
        Start("Loading", "set player_tournament 2", "set oponent_tournament_group1 1", "wait 0.1");
        Assert.Equal("flag 2", Picture("player flag").texture.name);
        Assert.Equal("flag 1", Picture("opponent flag").texture.name);
        Assert.Equal("group 1", Picture("stage").texture.name);
        Assert.Equal(2, PlayerPrefs.GetInt("playerteam"));
        Assert.Equal(1, PlayerPrefs.GetInt("oppentsteam"));
    }

    [Fact]
    public void EachLaterRoundReadsItsOwnOpponentKey()
    {
        var keys = new[] { "oponent_tournament_group2", "oponent_tournament_semifinal", "oponent_tournament_final" };
        var stages = new[] { "group 2", "semifinal", "final" };
        for (int round = 1; round <= 3; round++)
        {
            // Key k holds k + 1, so round r should read r: round 2 reads the semifinal key, which
            // holds 2.
            for (int k = 0; k < 3; k++) PlayerPrefs.SetInt(keys[k], k + 1);
            Start("Loading", "set status_tounament " + round, "wait 0.1");
            Assert.Equal(round, PlayerPrefs.GetInt("oppentsteam"));
            Assert.Equal(stages[round - 1], Picture("stage").texture.name);
        }
    }

    [Fact]
    public void TheRaceButtonIsLaidOutForTheScreenTheGarageStartsOn()
    {
        StartResized("Garage", "wait 0.1");
        // These are fractions of a 1920 by 1080 screen: x 1324.8, y 378 + 324 = 702, width 537.6
        // and height 172.8.
        Assert.Equal(new Rect(1920 * 0.69f, 1080 * 0.35f + 1080 * 0.3f, 1920 * 0.28f, 1080 * 0.16f), Drawn("race").rect);
    }
}
