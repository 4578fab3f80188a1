/*
 * Plays matches to the end and checks what follows. PlayToGameOver runs frames until the game
 * scene gives way. The tests then check the score floor, the stats texts, the return to the menu
 * once the wipe delay has passed, and the GameOverFade scene, which is played on its own.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EndTests
{
    // Plays a match in which nobody defends the white player 4 until it dies and GameOver loads.
    static gameController PlayToGameOver()
    {
        Play.Scene("SelectPlayer", Play.Picks);
        gameController game = Play.Get<gameController>("GameController");
        // Capped at 1200 frames (20 s), one frame per Run, stopping as soon as another scene is
        // active.
        for (int i = 0; i < 1200 && Play.Active == "game"; i++) Play.Run("1");
        // One more frame lets the GameOver objects run Start.
        Play.Run("1");
        return game;
    }

    [Fact]
    public void TheWhitePlayerDyingAtZeroHealthCostsPointsNeverBelowZeroAndLoadsGameOver()
    {
        gameController game = PlayToGameOver();
        Assert.Equal("GameOver", Play.Active);
        Assert.True(Info.current.deadEnemies > 0);
        Assert.Equal(0, game.score);
        Assert.Equal("Score: 0", game.scoreTextObject.text);
    }

    [Fact]
    public void TheStatsShowTheMatchAndAButtonAfterTimeToWipeGoesBackToAFreshMenu()
    {
        PlayToGameOver();
        Info match = Info.current;
        Assert.Equal(match.totalWaves.ToString(), Play.Get<Text>("Waves").text);
        Assert.Equal(match.deadEnemies.ToString(), Play.Get<Text>("Kills").text);
        Assert.Equal(match.score.ToString(), Play.Get<Text>("Score").text);
        Assert.Equal(match.timeSinceLevel.ToString("0.##"), Play.Get<Text>("Time").text);
        // Only player 4 has lost its health; the three others keep 100.
        Assert.Equal(new[] { "100", "100", "100", "0" },
            new[] { Play.Get<Text>("HP Player1").text, Play.Get<Text>("HP Player2").text, Play.Get<Text>("HP Player3").text, Play.Get<Text>("HP Player4").text });

        // Pressing Ap1 at once is ignored, since less than timeToWipe (1 s) has passed. After 60
        // more frames the same press loads PressStart.
        Play.Run("1 Ap1\n1");
        Assert.Equal("GameOver", Play.Active);
        Play.Run("60\n1 Ap1\n1");
        Assert.Equal("PressStart", Play.Active);
        // Uses the engine's ==, under which a destroyed object equals null, to show the match's
        // Info went with the old scene while a new one exists.
        Assert.True(match == null);
        Assert.True(Info.current != null);
    }

    [Fact]
    public void TheWhiteImageFadesInThenGameOverLoadsAfterTimeToWipeOrAtOnceOnAButton()
    {
        Play.Scene("GameOverFade", "30");
        Image image = GameObject.Find("GameOverController").transform.Find("Image").GetComponent<Image>();
        // 30 frames are half a second, so with fadeSpeed 1 the alpha is about 0.5.
        Assert.Equal(0.5f, image.color.a, 2);
        // Together these bracket the load: the fade scene is still active at 110 frames and gone
        // by 125.
        Play.Run("80");
        Assert.Equal("GameOverFade", Play.Active);
        Play.Run("15");
        Assert.Equal("GameOver", Play.Active);

        // A button after 62 frames loads GameOver well before the timed load.
        Play.Scene("GameOverFade", "62\n1 Ap1\n1");
        Assert.Equal("GameOver", Play.Active);
    }
}
