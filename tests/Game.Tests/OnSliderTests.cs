/*
 * Drives the slider component's pointer handlers directly and checks that press and release run
 * their assigned actions in that order, and that with both actions cleared the handlers still run
 * but call nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class OnSliderTests
{
    public OnSliderTests() { PlayerLoop.Reset(); }

    [Fact]
    public void PressAndReleaseCallTheirActionsEitherMayBeNull()
    {
        var s = new GameObject("slider", typeof(Slider), typeof(onSlider)).GetComponent<onSlider>();
        PlayerLoop.Run(0.02f);
        var calls = new List<string>();
        var logs = new List<string>();
        Application.logMessageReceived += (m, st, t) => logs.Add(m);
        var e = new PointerEventData(null);
        s.onSliderDown = () => calls.Add("down");
        s.onSliderUp = () => calls.Add("up");
        s.OnPointerDown(e);
        s.OnPointerUp(e);
        Assert.Equal(new[] { "down", "up" }, calls);
        s.onSliderDown = s.onSliderUp = null;
        s.OnPointerDown(e);
        s.OnPointerUp(e);
        Assert.Equal(2, calls.Count);
        // Each handler call logs one message whether or not its action is set, so four calls give
        // four logs, the last coming from the release.
        Assert.Equal(4, logs.Count);
        Assert.Contains("Up", logs[3]);
    }
}
