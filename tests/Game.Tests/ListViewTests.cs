/*
 * Tests drive ListView and DListView through the PlayerLoop, one simulated frame per Run, and
 * check which data indices have live rows and where those rows sit. Every view comes from Make: a
 * 300-high viewport with 10 units between rows, rows of 100 plus 10 spacing, so a row's y is 100 -
 * 110 * index - scrollOffset. Handler wires a ListViewInputHandler so pointer events can be fed
 * straight into the drag callbacks. Expected values are traced from that geometry.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ListViewTests
{
    /// <summary>
    /// Each test starts from a fresh loop, so frames counted in one test never carry state from
    /// another.
    /// </summary>
    public ListViewTests() { PlayerLoop.Reset(); }

    // A 300-high vertical view over rows made from a 100x100 template.
    static T Make<T>(int rows) where T : ListView
    {
        var go = new GameObject("list", typeof(RectTransform));
        ((RectTransform)go.transform).sizeDelta = new Vector2(100, 300);
        // Unity delays Awake on an inactive object until it is activated, so the template and
        // spacing are in place before the view first initialises.
        go.SetActive(false);
        var lv = go.AddComponent<T>();
        lv.template = new GameObject("row", typeof(RectTransform));
        lv.itemSpacing = 10;
        go.SetActive(true);
        for (int i = 0; i < rows; i++) lv.datas.Add(new ListViewItemData());
        // Rows are not built here; the assertions show they appear over the next frames, one per
        // frame.
        lv.ReloadDatas();
        return lv;
    }

    /// <summary>
    /// Sorted by data index so assertions do not depend on the order of the used-item list.
    /// </summary>
    static int[] Indices(ListView lv) { return lv.usedItems.Select(i => i.data.dataIndex).OrderBy(i => i).ToArray(); }
    /// <summary>
    /// Y values are listed in data-index order, so they line up with Indices.
    /// </summary>
    static float[] Ys(ListView lv) { return lv.usedItems.OrderBy(i => i.data.dataIndex).Select(i => i.rectTransform.anchoredPosition.y).ToArray(); }
    static void Frames(int n, float dt = 0.02f) { for (int i = 0; i < n; i++) PlayerLoop.Run(dt); }

    [Fact]
    public void RowsAreMadeOneAFrameForTheVisibleRangeAndPlaced()
    {
        var lv = Make<ListView>(10);
        // Padding.y of 5 pushes the first row from 100 down to 95; each next row is 110 lower,
        // giving 95, -15 and -125.
        lv.padding = new Vector2(0, 5);
        int made = 0;
        lv.onInstantiatedEvent = d => made++;
        Frames(1);
        // Only one row is built per frame, so the child count grows 1, then 2.
        Assert.Equal(1, lv.transform.childCount);
        Frames(1);
        Assert.Equal(2, lv.transform.childCount);
        Frames(5);
        // With a 300-high view only rows 0 to 2 are built; the later frames add nothing.
        Assert.Equal(3, made);
        Assert.Equal(new[] { 0, 1, 2 }, Indices(lv));
        Assert.Equal(new[] { 95f, -15f, -125f }, Ys(lv));
    }

    [Fact]
    public void RowsScrolledAwayAreRecycled()
    {
        var lv = Make<ListView>(10);
        Frames(5);
        var recycled = new System.Collections.Generic.List<int>();
        lv.onWillRecycleEvent = d => recycled.Add(d.dataIndex);
        // At -220, row 2 sits at 100 - 220 + 220 = 100; rows 0 and 1 lie wholly above the 150 top
        // edge and are recycled.
        lv.scrollOffset = -220;
        Frames(1);
        Assert.Equal(new[] { 0, 1 }, recycled);
        Assert.Equal(new[] { 2, 3, 4 }, Indices(lv));
        // The two recycled rows are reused, so still only three children exist.
        Assert.Equal(3, lv.transform.childCount);
        Assert.Equal(new[] { 100f, -10f, -120f }, Ys(lv));
    }

    [Fact]
    public void RowsWithAnInvisibleHandlerComeBackWhenScrolledBack()
    {
        var lv = Make<ListView>(10);
        var gone = new System.Collections.Generic.List<int>();
        lv.onBecameInvisibleEvent = d => gone.Add(d.dataIndex);
        Frames(5);
        lv.scrollOffset = -440;
        Frames(5);
        lv.scrollOffset = 0;
        Frames(5);
        // Jumping to -440 hides rows 0 to 2 and shows 4 to 6, so row 3 is never shown; scrolling
        // back hides 4 to 6.
        Assert.Equal(new[] { 0, 1, 2, 4, 5, 6 }, gone);
        Assert.Equal(new[] { 0, 1, 2 }, Indices(lv));
        Assert.Equal(new[] { 100f, -10f, -120f }, Ys(lv));
    }

    [Fact]
    public void AFullLeftPoolParksTheRow()
    {
        var lv = Make<ListView>(10);
        // A threshold of 1 lets the pool take row 0 only; row 1 stays in usedItems and is parked
        // at y 10000 instead.
        lv.poolThreshold = 1;
        Frames(5);
        lv.scrollOffset = -220;
        Frames(5);
        Assert.Equal(new[] { 1, 2, 3, 4 }, Indices(lv));
        Assert.Equal(new[] { 10000f, 100f, -10f, -120f }, Ys(lv));
    }

    [Fact]
    public void RemovingAShownRowMovesTheLaterRowsUp()
    {
        var lv = Make<ListView>(10);
        Frames(5);
        // Later data shifts up one index, so the three visible rows are again indices 0 to 2 at
        // the unscrolled positions.
        lv.RemoveData(1);
        Frames(5);
        Assert.Equal(new[] { 0, 1, 2 }, Indices(lv));
        Assert.Equal(new[] { 100f, -10f, -120f }, Ys(lv));
    }

    [Fact]
    public void ScrollToClampsToTheContent()
    {
        var lv = Make<ListView>(10);
        lv.ScrollTo(99);
        // Ten rows make 10 * 100 + 9 * 10 = 1090 of content; minus the 300 view gives the -790
        // limit.
        Assert.Equal(-790f, lv.scrollOffset);
        lv.ScrollTo(-3);
        Assert.Equal(0f, lv.scrollOffset);
        var small = Make<ListView>(2);
        small.scrollOffset = -5;
        // Two rows need only 210, less than the view, so ScrollTo leaves the offset untouched.
        small.ScrollTo(1);
        Assert.Equal(-5f, small.scrollOffset);
    }

    static ListViewInputHandler Handler(ListView lv, PointerEventData e)
    {
        var h = lv.gameObject.AddComponent<ListViewInputHandler>();
        // Five frames let the handler start and the rows be built before any drag arrives.
        Frames(5);
        h.OnInitializePotentialDrag(e);
        h.OnBeginDrag(e);
        return h;
    }

    [Fact]
    public void DragScrollsAndPastTheStartIsPulledBack()
    {
        var lv = Make<ListView>(10);
        var e = new PointerEventData(null);
        var h = Handler(lv, e);
        e.position = new Vector2(0, 100);
        h.OnDrag(e);
        // Moving the pointer up 100 scrolls the content by -100.
        Assert.Equal(-100f, lv.scrollOffset);
        e.position = new Vector2(0, -100);
        h.OnDrag(e);
        // Going past the start meets resistance: a raw move to +100 is damped to about 46.48.
        Assert.Equal(46.48f, lv.scrollOffset, 2);
        h.OnEndDrag(e);
        Frames(50);
        // After release the overshoot is pulled back toward 0 and rows 0 to 2 are shown again.
        Assert.InRange(lv.scrollOffset, 0f, 0.5f);
        Assert.Equal(new[] { 0, 1, 2 }, Indices(lv));
    }

    [Fact]
    public void ReleasedDragKeepsMovingAndDecays()
    {
        var lv = Make<ListView>(10);
        var e = new PointerEventData(null);
        var h = Handler(lv, e);
        for (int i = 1; i <= 5; i++)
        {
            // Five drags of 20 each, a frame apart, give a pointer speed the handler keeps after
            // release.
            e.position = new Vector2(0, 20 * i);
            h.OnDrag(e);
            Frames(1);
        }
        h.OnEndDrag(e);
        Frames(1);
        // One frame after release the offset has moved past the dragged -100.
        Assert.InRange(lv.scrollOffset, -115f, -110f);
        Frames(300);
        float end = lv.scrollOffset;
        Frames(1);
        // Once the motion has decayed, a further frame leaves the offset unchanged.
        Assert.Equal(end, lv.scrollOffset);
        Assert.InRange(end, -435f, -420f);
    }

    [Fact]
    public void DListViewPlacesRowsOfDifferentSizes()
    {
        var lv = Make<DListView>(10);
        // Row heights are 40, 80, 120 and 160; the centres follow from stacking tops down from 150
        // with 10 between.
        lv.onSetupEvent = d => d.item.rectTransform.sizeDelta = new Vector2(100, 40 * (d.dataIndex + 1));
        Frames(8);
        Assert.Equal(new[] { 0, 1, 2, 3 }, Indices(lv));
        // Row 0 spans 150 to 110, centre 130; row 1 starts at 100, centre 60; row 2 at 10, centre
        // -50; row 3 at -120, centre -200.
        Assert.Equal(new[] { 130f, 60f, -50f, -200f }, Ys(lv));
    }

    [Fact]
    public void DListViewRemovingARowMovesTheLaterRowsUp()
    {
        var lv = Make<DListView>(10);
        Frames(8);
        lv.RemoveData(1);
        Frames(8);
        // After the removal the view sits at -220 and shows indices 2 to 4 at the standard
        // 100-high positions.
        Assert.Equal(-220f, lv.scrollOffset);
        Assert.Equal(new[] { 2, 3, 4 }, Indices(lv));
        Assert.Equal(new[] { 100f, -10f, -120f }, Ys(lv));
    }
}
