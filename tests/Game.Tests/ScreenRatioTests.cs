/*
 * Checks that FixScreenRatio sets CanvasScaler matching from the screen's shape.
 * FixScreenRatioShare also letterboxes the canvas's world camera and its own camera, and
 * recomputes each frame when the screen changes. windowRate is static, so each new component
 * overwrites the value read afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenRatioTests
{
    public ScreenRatioTests() { PlayerLoop.Reset(); }

    static void AssertRect(float x, float y, float w, float h, Rect r)
    {
        Assert.Equal(new[] { x, y, w, h }, new[] { r.x, r.y, r.width, r.height });
    }

    [Fact]
    public void FixScreenRatioMatchesHeightOnWiderScreensAndWidthOnTallerOnes()
    {
        Screen.width = 3840; Screen.height = 1620;
        var s = new GameObject("ui", typeof(CanvasScaler), typeof(FixScreenRatio)).GetComponent<CanvasScaler>();
        Assert.Equal(1f, s.matchWidthOrHeight);
        Assert.Equal(1.5f, FixScreenRatio.windowRate);
        // Creating the component also turns off autorotation to portrait.
        Assert.False(Screen.autorotateToPortrait);
        Screen.width = 960; Screen.height = 1080;
        s = new GameObject("ui", typeof(CanvasScaler), typeof(FixScreenRatio)).GetComponent<CanvasScaler>();
        Assert.Equal(0f, s.matchWidthOrHeight);
        Assert.Equal(0.5f, FixScreenRatio.windowRate);
    }

    [Fact]
    public void FixScreenRatioShareLetterboxesTheCamerasEachFrame()
    {
        Screen.width = 3840; Screen.height = 1620;
        var uiCam = new GameObject("uicam", typeof(Camera)).GetComponent<Camera>();
        var go = new GameObject("ui", typeof(CanvasScaler), typeof(Canvas), typeof(Camera));
        go.GetComponent<Canvas>().worldCamera = uiCam;
        go.AddComponent<FixScreenRatioShare>();
        PlayerLoop.Run(0.02f);
        Assert.Equal(1f, go.GetComponent<CanvasScaler>().matchWidthOrHeight);
        Assert.Equal(1.5f, FixScreenRatioShare.windowRate);
        // 3840 by 1620 is wider than the area kept: 0.75 of 3840 is 2880, which with the full 1620
        // height is 16:9, centred with 0.125 spare on each side.
        AssertRect(0.125f, 0, 0.75f, 1, uiCam.rect);
        AssertRect(0.125f, 0, 0.75f, 1, go.GetComponent<Camera>().rect);
        Screen.width = 960; Screen.height = 1080;
        PlayerLoop.Run(0.02f);
        Assert.Equal(0f, go.GetComponent<CanvasScaler>().matchWidthOrHeight);
        Assert.Equal(0.5f, FixScreenRatioShare.windowRate);
        // 960 by 1080 is taller, so the full width is kept with half the height, 540, which again
        // gives 16:9, centred at 0.25.
        AssertRect(0, 0.25f, 1, 0.5f, uiCam.rect);
        AssertRect(0, 0.25f, 1, 0.5f, go.GetComponent<Camera>().rect);
    }
}
