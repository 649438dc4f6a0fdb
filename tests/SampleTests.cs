/*
 * Checks the example scripts by adding each to a bare object after a reset and stepping simulated
 * time, then asserting positions, angles, drawn GUI and opened links.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SampleTests
{
    /// <summary>
    /// Runs one 0.1 s frame so the component's start code has run before the test measures from
    /// there.
    /// </summary>
    static Transform Started(System.Type sample)
    {
        World.Reset();
        var go = new GameObject("sample", sample);
        Host.Frame(0.1f);
        return go.transform;
    }

    [Fact]
    public void MoveSampleGoesTwoUnitsAlongXAndBack()
    {
        // The asserted positions trace a two-unit move in about a second, a pause at x=2, then the
        // same move back to 0.
        Transform t = Started(typeof(MoveSample));
        Host.Run(0.1f);
        Assert.Equal(0f, t.position.x, 2);
        Host.Run(0.5f);
        Assert.Equal(1f, t.position.x, 2);
        Host.Run(0.5f);
        Assert.Equal(2f, t.position.x, 2);
        Host.Run(0.1f);
        Assert.Equal(2f, t.position.x, 2);
        Host.Run(0.5f);
        Assert.Equal(1f, t.position.x, 2);
        Host.Run(0.5f);
        Assert.Equal(0f, t.position.x, 2);
    }

    [Fact]
    public void RotateSampleTurnsAQuarterTurnAboutXAndBack()
    {
        Transform t = Started(typeof(RotateSample));
        Host.Run(0.4f);
        Assert.Equal(0f, t.eulerAngles.x, 2);
        Host.Run(0.2f);
        // The angle is expected to go below zero before rising to 45 and 90 and then returning to
        // 0.
        Assert.True(t.eulerAngles.x < 0);
        Host.Run(0.3f);
        Assert.Equal(45f, t.eulerAngles.x, 2);
        Host.Run(0.5f);
        Assert.Equal(90f, t.eulerAngles.x, 2);
        Host.Run(1.4f);
        Assert.Equal(0f, t.eulerAngles.x, 2);
    }

    [Fact]
    public void SampleInfoDrawsItsTextAndOpensTheSite()
    {
        World.Reset();
        new GameObject("info", typeof(SampleInfo));
        Host.Frame(0.1f);
        Assert.Equal(5, GUILayout.drawn.Count);
        // The fourth of the five drawn items is the button with the site address. Clicking it
        // opens that address on the next frame.
        Assert.Equal("Button: http://itween.pixelplacement.com", GUILayout.drawn[3]);
        Assert.Empty(Application.openedUrls);
        GUILayout.Click("http://itween.pixelplacement.com");
        Host.Frame(0.1f);
        Assert.Equal(new[] { "http://itween.pixelplacement.com" }, Application.openedUrls);
    }

    [Fact]
    public void RedeemControllerIsTheRedeemInstance()
    {
        World.Start();
        Assert.Same(GameObject.Find("RedeemController").GetComponent<RedeemController>(), RedeemController.GetInstance());
        Assert.Equal(GameData.SELDERIOGameID, RedeemController.GetInstance().GetSelderioGameId());
    }
}
