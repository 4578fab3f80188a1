/*
 * Checks the camera two ways: in a match started from SelectPlayer, that it follows and zooms with
 * the players; and on a lone camera, that CameraShake moves it and then puts it back. Both tests
 * drive the engine's static state.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CameraTests
{
    [Fact]
    public void TheCameraStandsAtThePlayersMeanAndReachesTheFarthestButNeverZoomsUnder4()
    {
        Play.Scene("SelectPlayer", Play.Picks);
        Camera camera = Play.Get<Camera>("Main Camera");
        Assert.Equal(new Vector3(0f, 0f, -10f), camera.transform.position);
        Assert.Equal(4f, camera.orthographicSize);

        Play.Run("60 HorizontalP1=-1\n1");
        // 60 frames at 1/60 s are one second. At the prefab's velocity 3 that is 3 units, and a
        // quarter of it matches the -0.75 expected for a mean over four players.
        Assert.Equal(-0.75f, camera.transform.position.x, 4);
        Assert.Equal(5.25f, camera.orthographicSize, 4);
    }

    [Fact]
    public void ShakeJittersThenReturnsToTheSavedPosition()
    {
        // Reset clears any scene left by an earlier test, so the camera is the only object.
        Engine.Reset();
        GameObject cam = new GameObject("Main Camera");
        cam.AddComponent<Camera>();
        CameraShake shake = cam.AddComponent<CameraShake>();
        cam.transform.position = new Vector3(2f, 1f, -10f);
        // One frame runs the behaviours' Start before the shake begins.
        Engine.Step();

        shake.Shake(0.5f);
        Engine.Step();
        Assert.NotEqual(new Vector3(2f, 1f, -10f), cam.transform.position);
        // The 0.5 s shake lasts 30 frames at 1/60 s, so 31 frames after Shake it has ended.
        for (int i = 0; i < 30; i++) Engine.Step();
        Assert.Equal(new Vector3(2f, 1f, -10f), cam.transform.position);
    }
}
