/*
 * Checks that ParticleMask writes the RectMask2D's world corners into its renderer material's
 * _ClipRect and turns on _UseClipRect at start. It also checks that the rect is refreshed when the
 * linked ScrollRect scrolls, not every frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ParticleMaskTests
{
    public ParticleMaskTests() { PlayerLoop.Reset(); }

    static void AssertClip(float x0, float y0, float x1, float y1, Material m)
    {
        Vector4 v = m.GetVector("_ClipRect");
        Assert.Equal(new[] { x0, y0, x1, y1 }, new[] { v.x, v.y, v.z, v.w });
    }

    [Fact]
    public void ClipRectIsTheMasksWorldCornersAtStartAndOnEachScroll()
    {
        var mask = new GameObject("mask", typeof(RectTransform), typeof(RectMask2D));
        ((RectTransform)mask.transform).sizeDelta = new Vector2(100, 50);
        mask.transform.position = new Vector3(10, 20, 0);
        var sr = new GameObject("scroll", typeof(RectTransform)).AddComponent<ScrollRect>();
        sr.content = (RectTransform)new GameObject("content", typeof(RectTransform)).transform;
        sr.content.SetParent(sr.transform);
        var pm = new GameObject("fx").AddComponent<ParticleMask>();
        pm.mask = mask.GetComponent<RectMask2D>();
        pm.scrollRect = sr;
        PlayerLoop.Run(0.02f);
        var mt = pm.GetComponent<Renderer>().material;
        // The renderer's material is the same instance the component keeps in mt.
        Assert.Same(mt, pm.mt);
        // A 100 by 50 mask centred at (10, 20) spans x -40 to 60 and y -5 to 45.
        AssertClip(-40, -5, 60, 45, mt);
        Assert.Equal(1f, mt.GetFloat("_UseClipRect"));
        mask.transform.position = Vector3.zero;
        PlayerLoop.Run(0.02f);
        // Moving the mask alone changes nothing until a scroll; the drag then reads the mask at
        // the origin, giving -50, -25 to 50, 25.
        AssertClip(-40, -5, 60, 45, mt);
        sr.OnDrag(new PointerEventData(null) { delta = new Vector2(0, 30) });
        AssertClip(-50, -25, 50, 25, mt);
    }
}
