/*
 * Tests spin a LoopList reel of RectTransform children, stepping the PlayerLoop 0.1 seconds at a
 * time and reading each child's local y. Make places the items 126 apart, with item 0 at 0, and
 * sets speed 10. Run(id, callback, time) starts a spin that ends with the chosen item at 0 and
 * then calls the callback once. Error logs are collected so an unknown id can be checked without
 * an exception. Even checks that after stopping or resetting the reel the spacing is still about
 * one item apart.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LoopListTests
{
    readonly List<string> errors = new List<string>();

    public LoopListTests()
    {
        PlayerLoop.Reset();
        // Only Error entries are kept; the unknown-id test looks for its message here.
        Application.logMessageReceived += (m, s, t) => { if (t == LogType.Error) errors.Add(m); };
    }

    static LoopList Make(int n)
    {
        var root = new GameObject("reel");
        for (int i = 0; i < n; i++) new GameObject(i.ToString(), typeof(RectTransform)).transform.SetParent(root.transform);
        var l = root.AddComponent<LoopList>();
        l.speed = 10;
        // One frame lets the reel lay out its children before the test reads positions.
        PlayerLoop.Run(0.1f);
        return l;
    }

    static float Y(LoopList l, int id) { return l.transform.Find(id.ToString()).localPosition.y; }

    // The n items stand 126 apart (the slowdown spaces them a few units unevenly), and one is above 0.
    static void Even(LoopList l, int n)
    {
        // Sorting by y makes the check independent of which item wrapped where.
        var ys = Enumerable.Range(0, n).Select(i => Y(l, i)).OrderBy(y => y).ToArray();
        for (int i = 1; i < n; i++) Assert.InRange(ys[i] - ys[i - 1], 120f, 132f);
        Assert.True(ys[n - 1] > 0);
    }

    [Fact]
    public void RunSpinsThenSlowsAndStopsWithTheChosenItemAtZero()
    {
        var l = Make(6);
        Assert.Equal(126f, Y(l, 1));
        int calls = 0;
        // A stop time of 1 gives the spin a slowdown phase before it settles.
        l.Run(2, () => calls++, 1f);
        var steps = new List<float>();
        for (int i = 0; i < 1000 && calls == 0; i++)
        {
            float y = Y(l, 5);
            PlayerLoop.Run(0.1f);
            // Each entry is how far item 5 moved down in one frame.
            steps.Add(y - Y(l, 5));
        }
        Assert.Equal(1, calls);
        Assert.Equal(0f, Y(l, 2));
        // Part way through the spin-up, item 5 moves 2.4 in a frame.
        Assert.Equal(2.4f, steps[7], 3);
        Assert.Contains(steps, s => s > 2 && s < 9);
        // The last step is upward by 2, so the reel settles back onto the chosen item rather than
        // stopping exactly there.
        Assert.Equal(-2f, steps[steps.Count - 1], 3);
        float y0 = Y(l, 0);
        PlayerLoop.Run(0.1f);
        // After the callback the reel no longer moves.
        Assert.Equal(y0, Y(l, 0));
    }

    [Fact]
    public void ItemsKeepTheirSpacingWhileTheReelSpeedsUp()
    {
        var l = Make(6);
        l.Run(2, null, 0);
        for (int i = 0; i < 10; i++) PlayerLoop.Run(0.1f);
        // After ten frames of speeding up, item 0 is at -16.5 and item 5 is still 5 * 126 = 630
        // above it.
        Assert.Equal(-16.5f, Y(l, 0), 3);
        Assert.Equal(630f, Y(l, 5) - Y(l, 0), 3);
    }

    [Fact]
    public void RunChainedFromTheCallbackSpins()
    {
        var l = Make(6);
        int calls = 0;
        // Run is called again from inside the first callback; the guard stops the second callback
        // from chaining a third spin.
        l.Run(2, () => { if (calls++ == 0) l.Run(4, () => calls++, 1f); }, 1f);
        for (int i = 0; i < 2000 && calls < 2; i++) PlayerLoop.Run(0.1f);
        Assert.Equal(2, calls);
        Assert.Equal(0f, Y(l, 4));
    }

    [Fact]
    public void UnknownIdOnlyLogs()
    {
        var l = Make(3);
        l.Run(7, () => { }, 0.5f);
        for (int i = 0; i < 10; i++) PlayerLoop.Run(0.1f);
        Assert.Contains(errors, e => e.Contains("can't find id = 7"));
        // An id with no matching child only logs; the items keep their starting 0, 126, 252.
        Assert.Equal(new[] { 0f, 126f, 252f }, new[] { Y(l, 0), Y(l, 1), Y(l, 2) });
    }

    [Fact]
    public void ItemsWrapFromTheBottomToTheTop()
    {
        var l = Make(4);
        l.Run(1, null, 0);
        // The loop stops once item 0 is no longer below item 3, meaning it has wrapped from the
        // bottom to the top.
        for (int i = 0; i < 100 && Y(l, 0) < Y(l, 3); i++) PlayerLoop.Run(0.1f);
        // A wrapped item lands one full spacing above the item that was highest.
        Assert.Equal(126f, Y(l, 0) - Y(l, 3), 3);
        Assert.True(Y(l, 1) < 0);
    }

    [Fact]
    public void RunCheckAndResetPositionKeepTheWrapInStep()
    {
        var l = Make(5);
        int calls = 0;
        l.Run(2, () => calls++, 0);
        for (int i = 0; i < 40; i++) PlayerLoop.Run(0.1f);
        // RunCheck is called mid-spin; the spin still stops with item 2 at 0 and even spacing.
        l.RunCheck();
        for (int i = 0; i < 1000 && calls == 0; i++) PlayerLoop.Run(0.1f);
        Assert.Equal(0f, Y(l, 2));
        Even(l, 5);
        l.Run(2, null, 0);
        for (int i = 0; i < 40; i++) PlayerLoop.Run(0.1f);
        // ResetPosition mid-spin must also leave the five items evenly spaced.
        l.ResetPosition();
        for (int i = 0; i < 20; i++) PlayerLoop.Run(0.1f);
        Even(l, 5);
    }
}
