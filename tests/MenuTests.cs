/*
 * Drives the "PressStart" menu. It checks that holding Vertical moves the highlight from Play to
 * Quit and that A confirms either quitting or loading "SelectPlayer". It also checks that
 * decorative waves travel along a cosine path and appear one by one while the title bobs around y
 * = 2.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void VerticalMovesTheHighlightOneStepPerCooldownAndAButtonConfirms()
    {
        // Twenty frames of Vertical move the highlight by a single step, to the Quit button.
        Play.Scene("PressStart", "20 VerticalP1=1");
        Assert.Equal(Color.white, Play.Get<Image>("Play Button").color);
        Assert.Equal(Color.red, Play.Get<Image>("Quit Button").color);
        Play.Run("1 Ap1");
        Assert.True(Engine.quit);

        Play.Scene("PressStart", "1 Ap1\n1");
        Assert.Equal("SelectPlayer", Play.Active);
    }

    [Fact]
    public void WavesSpawnAtTheLeftEdgeAndTravelAlongACosineWhileTheTitleBobs()
    {
        Play.Scene("PressStart", "1");
        // The first wave appears at the left edge after one frame.
        Assert.Equal(new Vector3(-9f, 3.12f, 0f), GameObject.Find("Wave1(Clone)").transform.position);
        Play.Run("10");
        Vector3 wave = GameObject.Find("Wave1(Clone)").transform.position;
        // From x = -9 to x = -8.5 over 10 frames, the wave moves 0.05 per frame.
        Assert.Equal(-8.5f, wave.x, 3);
        Assert.Equal(Mathf.Cos(wave.x) * 0.5f, wave.y, 4);
        Assert.Equal(0.022f, Mathf.Abs(GameObject.Find("Title").transform.position.y - 2f), 4);

        Play.Run("29");
        Assert.Equal(0.04f, Mathf.Abs(GameObject.Find("Title").transform.position.y - 2f), 2);
        // Forty frames in, exactly one second wave exists and no third one does.
        Assert.Single(Engine.objects, g => g.name == "Wave2(Clone)");
        Assert.Null(GameObject.Find("Wave3(Clone)"));
    }
}
