/*
 * Covers the "SelectPlayer" screen. A, B and X claim green, red and blue, which tints each
 * player's panel, sets the player's colour code in Info.current and plays a sound, and the game
 * scene loads once three players have picked. The tests also check that a colour already taken is
 * refused and that one Info object lasts into the game scene and turns codes into colours.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests
{
    [Fact]
    public void ButtonsClaimColoursTintThePanelPlayTheSoundAndTheGameLoadsAfterTheThirdPick()
    {
        Play.Scene("SelectPlayer", "1 Ap1\n1 Bp2\n1 Xp3");
        foreach (string child in new[] { "Image", "Image (2)" })
            Assert.Equal(Color.green, GameObject.Find("Panel1").transform.Find(child).GetComponent<Image>().color);
        Assert.Equal(Color.red, GameObject.Find("Panel2").transform.Find("PlayerName").GetComponent<Text>().color);
        Assert.Equal(Color.blue, GameObject.Find("Panel3").transform.Find("Image").GetComponent<Image>().color);
        // The codes here are 2 for green, 3 for red, 1 for blue and 0 for the white player who did
        // not pick.
        Assert.Equal(new[] { 2, 3, 1, 0 }, new[] { Info.current.p1Color, Info.current.p2Color, Info.current.p3Color, Info.current.p4Color });
        Assert.True(Info.current.greenSelect && Info.current.redSelect && Info.current.blueSelect && !Info.current.yellowSelect);
        AudioSource[] sounds = Play.Get<SelectPlayerController>("SelectPlayerController").GetComponents<AudioSource>();
        // The first sound source stays silent, and each of the other three plays once per pick.
        Assert.Equal(new[] { false, true, true, true }, new[] { sounds[0].played, sounds[1].played, sounds[2].played, sounds[3].played });

        // The scene is still the selection screen 55 frames after the third pick and has become
        // "game" 7 frames later.
        Play.Run("55");
        Assert.Equal("SelectPlayer", Play.Active);
        Play.Run("7");
        Assert.Equal("game", Play.Active);
    }

    [Fact]
    public void ATakenColourIsRefused()
    {
        Play.Scene("SelectPlayer", "1 Yp1\n1 Yp2");
        Assert.Equal(4, Info.current.p1Color);
        // Yellow already belongs to player 1 with code 4, so player 2 keeps code 0 and its panel
        // stays white.
        Assert.Equal(0, Info.current.p2Color);
        Assert.Equal(Color.white, GameObject.Find("Panel2").transform.Find("Image").GetComponent<Image>().color);
    }

    [Fact]
    public void InfoIsKeptAcrossScenesTurnsCodesIntoColoursAndKeepsTheMatchTime()
    {
        Play.Scene("SelectPlayer", "1");
        Info first = Info.current;
        Play.Run(Play.Picks);
        // Loading the game scene keeps the same Info instance rather than adding a second one.
        Assert.Same(first, Info.current);
        Assert.Single(Engine.objects, g => g.name == "Info");
        Assert.Equal(new[] { gameController.colour.green, gameController.colour.red, gameController.colour.blue, gameController.colour.white },
            new[] { first.p1, first.p2, first.p3, first.p4 });
        Play.Run("60");
        // Sixty frames add up to about one second of match time.
        Assert.Equal(1f, first.timeSinceLevel, 1);
    }
}
