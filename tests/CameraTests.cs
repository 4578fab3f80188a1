using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CameraTests
{
    [Fact]
    public void ShakeJittersThenReturnsToTheSavedPosition()
    {
        Engine.Reset();
        GameObject cam = new GameObject("Main Camera");
        cam.AddComponent<Camera>();
        CameraShake shake = cam.AddComponent<CameraShake>();
        cam.transform.position = new Vector3(2f, 1f, -10f);
        Engine.Step();

        shake.Shake(0.5f);
        Engine.Step();
        Assert.NotEqual(new Vector3(2f, 1f, -10f), cam.transform.position);
        for (int i = 0; i < 30; i++) Engine.Step();
        Assert.Equal(new Vector3(2f, 1f, -10f), cam.transform.position);
    }
}
