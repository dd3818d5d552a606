/*
 * Passes one triangle through Gradient.ModifyMesh, setting private fields by reflection, and reads
 * each corner's red and blue channels. Horizontally the colour runs from red at the left to blue
 * at the right; vertically red is at the top and blue at the bottom. A disabled component leaves
 * vertex colours alone.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GradientTests
{
    static readonly Color32 Red = new Color32(255, 0, 0, 255), Blue = new Color32(0, 0, 255, 255);
    readonly Gradient g;

    public GradientTests()
    {
        PlayerLoop.Reset();
        g = new GameObject("g", typeof(RectTransform)).AddComponent<Gradient>();
        Set("leftColor", Red);
        Set("rightColor", Blue);
    }

    /// <summary>
    /// A misspelt field name makes GetField return null and the call throw, so names must match the
    /// private fields exactly.
    /// </summary>
    void Set(string field, object v) { typeof(Gradient).GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(g, v); }

    // One triangle: bottom-left, top-middle, bottom-right, moved by (dx, dy); returns "red/blue" of each corner.
    string[] Colours(float dx = 0, float dy = 0)
    {
        var vh = new VertexHelper();
        vh.AddUIVertexTriangleStream(new List<UIVertex> {
            new UIVertex { position = new Vector3(dx - 50, dy - 20) }, new UIVertex { position = new Vector3(dx, dy + 20) }, new UIVertex { position = new Vector3(dx + 50, dy - 20) } });
        g.ModifyMesh(vh);
        var l = new List<UIVertex>();
        vh.GetUIVertexStream(l);
        return l.Select(v => v.color.r + "/" + v.color.b).ToArray();
    }

    [Fact]
    public void ColoursRunAcrossXOrUpYWhenVertical()
    {
        // x runs from -50 (red) to 50 (blue), so the middle vertex at x=0 gets about half of each,
        // 127.
        Assert.Equal(new[] { "255/0", "127/127", "0/255" }, Colours());
        Set("isVerticaly", true);
        // The two bottom corners at y=-20 take blue and the top corner at y=20 takes red.
        Assert.Equal(new[] { "0/255", "255/0", "0/255" }, Colours());
    }

    [Fact]
    public void MeshWhollyRightOfAndAbovePivotGetsBothEndColours()
    {
        // Moving the triangle by (100,100) puts it wholly right of and above the origin, yet the
        // colours still span both ends, so the gradient follows the mesh's own bounds.
        Assert.Equal(Colours(), Colours(100, 100));
        Set("isVerticaly", true);
        Assert.Equal(Colours(), Colours(100, 100));
    }

    [Fact]
    public void DisabledEffectLeavesTheMesh()
    {
        g.enabled = false;
        // A new UIVertex has an all-zero colour, so 0/0 shows that the colours were left
        // untouched.
        Assert.Equal(new[] { "0/0", "0/0", "0/0" }, Colours());
    }
}
