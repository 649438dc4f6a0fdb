/*
 * Runs the whole example scene for sixty simulated seconds, expecting no logged errors.
 */
using UnityEngine;
using Xunit;

public class SceneTests
{
    [Fact]
    public void ExampleSceneRunsAMinuteWithoutErrors()
    {
        World.Start();
        Host.Run(60);
        Assert.Empty(Debug.errors);
        Assert.NotEmpty(Device.Android.calls);
    }
}
