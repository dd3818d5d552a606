/*
 * Checks that a FishShade on its own Image copies the target Image's sprite after one PlayerLoop
 * frame, and follows again when the target's sprite is swapped.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FishShadeTests
{
    public FishShadeTests() { PlayerLoop.Reset(); }

    [Fact]
    public void ShadeTakesTheTargetsSpriteWhenItChanges()
    {
        var target = new GameObject("body").AddComponent<Image>();
        target.transform.SetParent(new GameObject("fish").transform);
        var shade = new GameObject("shade").AddComponent<Image>();
        shade.gameObject.AddComponent<FishShade>().targetImage = target;
        var a = new Sprite();
        target.sprite = a;
        PlayerLoop.Run(0.02f);
        Assert.Same(a, shade.sprite);
        var b = new Sprite();
        target.sprite = b;
        PlayerLoop.Run(0.02f);
        Assert.Same(b, shade.sprite);
    }
}
