/*
 * Builds a four-page horizontal pager on a ScrollRect and simulates drags of a given distance and
 * speed, checking which pages OnPageChanged reports and where the scroll position settles. Content
 * 2880 wide in a 720 view leaves a scrollable range of 2160, so each page is a normalized step of
 * 720 / 2160 = 1/3.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PageViewTests
{
    readonly PageView pv;
    readonly ScrollRect sr;
    /// <summary>
    /// Page indices in the order OnPageChanged reported them.
    /// </summary>
    readonly List<int> pages = new List<int>();

    public PageViewTests()
    {
        PlayerLoop.Reset();
        pv = Pager(4, out sr);
        pv.OnPageChanged = pages.Add;
    }

    // A started pager, 720 wide, over n pages.
    static PageView Pager(int n, out ScrollRect sr)
    {
        var go = new GameObject("pv", typeof(RectTransform));
        ((RectTransform)go.transform).sizeDelta = new Vector2(720, 400);
        var content = (RectTransform)new GameObject("content", typeof(RectTransform)).transform;
        content.SetParent(go.transform);
        content.sizeDelta = new Vector2(720 * n, 400);
        for (int i = 0; i < n; i++) new GameObject("p" + i, typeof(RectTransform)).transform.SetParent(content);
        sr = go.AddComponent<ScrollRect>();
        sr.content = content;
        sr.vertical = false;
        sr.horizontalNormalizedPosition = 0;
        var pv = go.AddComponent<PageView>();
        pv.content = content;
        PlayerLoop.Run(0.02f);
        return pv;
    }

    /// <summary>
    /// Begins the drag on both components, waits seconds, moves by dx in a single drag event, then
    /// ends it on both; a small seconds value turns the gesture into a fast flick.
    /// </summary>
    void Drag(float dx, float seconds = 0.1f)
    {
        var e = new PointerEventData(null);
        sr.OnBeginDrag(e); pv.OnBeginDrag(e);
        PlayerLoop.Run(seconds);
        e.delta = new Vector2(dx, 0);
        sr.OnDrag(e);
        PlayerLoop.Run(0.1f);
        sr.OnEndDrag(e); pv.OnEndDrag(e);
        PlayerLoop.Run(0.02f);
    }

    [Fact]
    public void DragOverHalfTheRangeMovesOnePage()
    {
        Drag(-1200);
        Assert.Equal(new[] { 1 }, pages);
        Assert.Equal(1 / 3f, sr.horizontalNormalizedPosition, 4);
        Drag(1200);
        Assert.Equal(new[] { 1, 0 }, pages);
        Assert.Equal(0f, sr.horizontalNormalizedPosition, 4);
    }

    [Fact]
    public void DragPastHalfAPageStepsAndShorterSpringsBack()
    {
        // -400 is more than half of a 720 page, so it steps to page 1; +300 is less than half, so
        // it springs back without a second report.
        Drag(-400);
        Drag(300);
        Assert.Equal(new[] { 1 }, pages);
        Assert.Equal(1 / 3f, sr.horizontalNormalizedPosition, 4);
    }

    [Fact]
    public void QuickFlickStepsOnePageAndGlidesToIt()
    {
        Drag(-1200, 0.01f);
        // Forty 0.02 s frames give the glide time to finish before the position is checked.
        for (int i = 0; i < 40; i++) PlayerLoop.Run(0.02f);
        Assert.Equal(new[] { 1 }, pages);
        Assert.Equal(1 / 3f, sr.horizontalNormalizedPosition, 4);
    }

    [Fact]
    public void ASinglePageStaysInPlace()
    {
        ScrollRect one;
        PageView view = Pager(1, out one);
        var e = new PointerEventData(null);
        view.OnBeginDrag(e); view.OnEndDrag(e);
        PlayerLoop.Run(0.02f);
        // With one page the content is exactly as wide as the view, so there is nowhere to scroll
        // and x stays 0.
        Assert.Equal(0f, one.content.localPosition.x);
    }
}
