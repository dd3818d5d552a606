/*
 * Tests bind a LuaBehaviour to the Lua table T and check that its lifecycle calls and every Add*
 * helper reach Lua functions with the expected arguments. The Lua module records calls by
 * appending tags to T.log and packs the last argument list into T.last, which Log and Last read
 * back from C#. The constructor activates the panel only after the private script name is set, so
 * Awake already reaches T and writes 'W'. Pointer events are built directly and passed to the
 * handlers the helpers add. LuaLoaderTests checks that bundle mode loads Main from a bundle and
 * stops once the bundle is unloaded.
 */
using System.Reflection;
using LuaFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class LuaBehaviourTests : StartBase
{
    // T.A / T.B append their tag to T.log and keep their arguments in T.last.
    const string Module = @"
        T = {log = ''}
        function T.Get(k) return T[k] end
        function T.Last() return table.unpack(T.last, 1, T.last.n) end
        function T.F(tag) return function(...) T.log = T.log .. tag T.last = table.pack(...) end end
        T.A = T.F('a') T.B = T.F('b')
        function T.Awake(go) T.go = go T.log = T.log .. 'W' end
        function T.Start() T.log = T.log .. 'S' end
        function T.OnDestroy() T.log = T.log .. 'D' end
        TeamPanel = {ScrollDragCall = T.F('s')}
        function T.Dir(right) T.log = T.log .. tostring(right) .. ',' end";

    /// <summary>
    /// Owned by each test's panel; created fresh by the constructor.
    /// </summary>
    LuaBehaviour behaviour;

    public LuaBehaviourTests()
    {
        StartLua(Module);
        GameObject go = new GameObject("Panel");
        go.SetActive(false);
        behaviour = go.AddComponent<LuaBehaviour>();
        // The field is private, so reflection sets it while the object is inactive and Awake has
        // not run.
        typeof(LuaBehaviour).GetField("luaScriptName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(behaviour, "T");
        go.SetActive(true);
    }

    static string Log { get { return (string)Get("T", "log"); } }
    static object[] Last { get { return Util.CallMethod("T", "Last"); } }
    /// <summary>
    /// Position and delta are equal, so drag tests can steer both with one pair.
    /// </summary>
    static PointerEventData Ptr(float x = 0, float y = 0) { return new PointerEventData(EventSystem.current) { position = new Vector2(x, y), delta = new Vector2(x, y) }; }
    static GameObject Ui(string name) { return new GameObject(name, typeof(RectTransform)); }

    [Fact]
    public void AwakeStartAndOnDestroyReachTheLuaModule()
    {
        Assert.Same(behaviour.gameObject, Get("T", "go"));
        // The first frame runs Start, which adds 'S' between Awake's 'W' and OnDestroy's 'D'.
        PlayerLoop.Run(0.1f);
        Object.DestroyImmediate(behaviour.gameObject);
        Assert.Equal("WSD", Log);
    }

    [Fact]
    public void AddClickRunsEachFunctionRemoveClickStopsClearClickDisposes()
    {
        GameObject go = Ui("Btn");
        behaviour.AddClick(go, Fn("T.A"));
        Button button = go.GetComponent<Button>();
        button.OnPointerClick(Ptr());
        Assert.Same(go, Last[0]);
        behaviour.AddClick(go, Fn("T.B"));
        // The second AddClick adds to the first, so this click runs both A and B.
        button.OnPointerClick(Ptr());
        behaviour.RemoveClick(go);
        button.OnPointerClick(Ptr());
        // Awake gives 'W', the first click 'a', the second 'ab', and the click after RemoveClick
        // nothing.
        Assert.Equal("Waab", Log);

        LuaInterface.LuaFunction f = Fn("T.A");
        behaviour.AddClick(go, f);
        behaviour.ClearClick();
        // ClearClick disposes the functions it holds, which leaves a null luaState.
        Assert.Null(f.luaState);
    }

    [Fact]
    public void ControlListenersReachLuaWithTheirValues()
    {
        Toggle toggle = Ui("Tog").AddComponent<Toggle>();
        behaviour.AddToggleListener(toggle, Fn("T.A"));
        toggle.isOn = true;
        Assert.Equal(new object[] { toggle, true }, Last);

        Slider slider = Ui("Sl").AddComponent<Slider>();
        behaviour.AddSliderListener(slider, Fn("T.A"));
        slider.value = 0.5f;
        // The slider listener passes only the slider, not its value.
        Assert.Equal(new object[] { slider }, Last);
        behaviour.AddSliderChange(slider.gameObject, Fn("T.B"));
        slider.value = 0.25f;
        // AddSliderChange passes the new value second; Lua numbers come back as double.
        Assert.Equal(0.25, (double)Last[1]);

        InputField input = Ui("In").AddComponent<InputField>();
        behaviour.AddInputFieldEndEditorListener(input.gameObject, Fn("T.A"));
        input.text = "hello";
        // End-edit fires on deselect and passes the object and its text.
        input.OnDeselect(Ptr());
        Assert.Equal(new object[] { input.gameObject, "hello" }, Last);

        GameObject pad = Ui("Pad");
        behaviour.AddPointerDown(pad, Fn("T.A"));
        behaviour.AddPointerUp(pad, Fn("T.B"));
        pad.GetComponent<EventTrigger>().OnPointerDown(Ptr());
        pad.GetComponent<EventTrigger>().OnPointerUp(Ptr());
        Assert.Equal(new object[] { pad }, Last);

        ScrollRect scroll = Ui("Scroll").AddComponent<ScrollRect>();
        scroll.content = Ui("Content").GetComponent<RectTransform>();
        scroll.content.SetParent(scroll.transform);
        scroll.content.sizeDelta = new Vector2(400, 100);
        ((RectTransform)scroll.transform).sizeDelta = new Vector2(100, 100);
        behaviour.AddValueChange(scroll.gameObject, Fn("T.A"));
        scroll.horizontalNormalizedPosition = 1;
        Assert.Same(scroll.gameObject, Last[0]);
        // Tags in order: toggle a, slider a, slider change ab, input a, pointer down a and up b,
        // scroll a.
        Assert.Equal("Waaabaaba", Log);
    }

    [Fact]
    public void AddDragWithAPanelMovesTheObjectToThePointer()
    {
        Ui("Canvas").AddComponent<Canvas>();
        GameObject item = Ui("Item");
        // With a panel name the drag moves the object itself to the pointer and still calls A.
        behaviour.AddDrag(item, Fn("T.A"), "Canvas");
        item.GetComponent<IDragHandler>().OnDrag(Ptr(120, 45));
        Assert.Equal(new Vector3(120, 45, 0), item.transform.position);
        Assert.Equal("Wa", Log);
    }

    // An item in a row of a Grid that a ScrollRect moves; begin drag runs T.B, drag T.A.
    GameObject GridItem(bool pan, out GameObject grid)
    {
        grid = Ui("Grid");
        GameObject row = Ui("Row"), item = Ui("Item");
        row.transform.SetParent(grid.transform);
        item.transform.SetParent(row.transform);
        ScrollRect scroll = Ui("Scroll").AddComponent<ScrollRect>();
        scroll.content = grid.GetComponent<RectTransform>();
        behaviour.AddBeginDrag(item, Fn("T.B"), pan, scroll);
        behaviour.AddDrag(item, Fn("T.A"));
        return item;
    }

    [Fact]
    public void BeginDragUnderAGridPansHorizontallyOrDragsVertically()
    {
        // First case pans, the second (after the second begin drag) drags the item.
        GameObject grid, item = GridItem(true, out grid);
        IDragHandler drag = item.GetComponent<IDragHandler>();

        item.GetComponent<IBeginDragHandler>().OnBeginDrag(Ptr());
        drag.OnDrag(Ptr(5, 2));
        drag.OnDrag(Ptr(1, 9));
        // The first move is mostly horizontal, so both moves pan the grid by their summed delta
        // (5+1, 2+9) and A is never called.
        Assert.Equal(new Vector3(6, 11, 0), grid.transform.localPosition);
        Assert.Equal("Wb", Log);

        item.GetComponent<IBeginDragHandler>().OnBeginDrag(Ptr());
        drag.OnDrag(Ptr(2, 5));
        drag.OnDrag(Ptr(9, 1));
        Assert.Equal(new Vector3(6, 11, 0), grid.transform.localPosition);
        // The first move is mostly vertical, so the grid stays put; TeamPanel.ScrollDragCall adds
        // 's' once and each move calls A.
        Assert.Equal("Wbbsaa", Log);
    }

    [Fact]
    public void BeginDragWithoutPanDragsTheItemUnderAGrid()
    {
        GameObject grid, item = GridItem(false, out grid);
        item.GetComponent<IBeginDragHandler>().OnBeginDrag(Ptr());
        item.GetComponent<IDragHandler>().OnDrag(Ptr(5, 2));
        // Without pan the grid is never moved and the drag goes to A.
        Assert.Equal(Vector3.zero, grid.transform.localPosition);
        Assert.Equal("Wba", Log);
    }

    [Fact]
    public void EndDragWithoutAnEndHandlerBlocksRaycastsAgain()
    {
        GameObject item = Ui("Item");
        CanvasGroup group = item.AddComponent<CanvasGroup>();
        behaviour.AddBeginDrag(item, Fn("T.B"));
        item.GetComponent<IBeginDragHandler>().OnBeginDrag(Ptr());
        // Begin drag turns raycast blocking off on the item's CanvasGroup.
        Assert.False(group.blocksRaycasts);
        item.GetComponent<IEndDragHandler>().OnEndDrag(Ptr());
        Assert.True(group.blocksRaycasts);
    }

    [Fact]
    public void AddDropPassesTheTarget()
    {
        GameObject target = Ui("Slot");
        behaviour.AddDrop(target, Fn("T.A"));
        PointerEventData data = Ptr();
        target.GetComponent<IDropHandler>().OnDrop(data);
        Assert.Equal(new object[] { target, data }, Last);
    }

    [Fact]
    public void MyDragCallsOncePerPressPastFivePercentOfTheScreenWidth()
    {
        // Five percent of 1000 gives a threshold of 50.
        Screen.width = 1000;
        MyDrag swipe = Ui("Swipe").AddComponent<MyDrag>();
        swipe.setFunc(Fn("T.Dir"));
        // This frame runs the behaviour's Start, which puts 'S' in the log before the swipes.
        PlayerLoop.Run(0.1f);
        Input.mousePosition = new Vector3(100, 100, 0);
        swipe.OnPointerDown(Ptr());
        foreach (float x in new float[] { 140, 160, 300 })
        {
            Input.mousePosition = new Vector3(x, 100, 0);
            // The moves are read from Input.mousePosition: 140 is 40 past the press and too short,
            // 160 passes 50 and reports true, 300 adds nothing in the same press.
            swipe.OnDrag(Ptr());
        }
        swipe.OnPointerUp(Ptr());
        swipe.OnPointerDown(Ptr());
        Input.mousePosition = new Vector3(240, 100, 0);
        // The second press starts at 300, so a move to 240 is 60 to the left and reports false.
        swipe.OnDrag(Ptr());
        Assert.Equal("WStrue,false,", Log);
    }
}

public class LuaLoaderTests : StartBase
{
    [Fact]
    public void BundleModeReadsMainFromTheBundlesInTheLuaFolder()
    {
        AppConst.LuaBundleMode = true;
        // The bundle path is built from Util.DataPath.
        string bundle = Util.DataPath + "lua/lua.unity3d";
        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(bundle));
        // The entry named Main.lua.bytes supplies Main, which sets G.ran so the test can wait for
        // it.
        using (var zip = System.IO.Compression.ZipFile.Open(bundle, System.IO.Compression.ZipArchiveMode.Create))
        using (var w = new System.IO.StreamWriter(zip.CreateEntry("Main.lua.bytes").Open()))
            w.Write("G = {} function G.Get(k) return G[k] end function Main() G.ran = true end");
        NewGameManager();
        Until(() => Equals(Get("G", "ran"), true));

        LuaLoader loader = (LuaLoader)LuaInterface.LuaFileUtils.Instance;
        Assert.NotNull(loader.ReadFile("Main"));
        // After UnLoadBundle the loader can no longer find Main.
        loader.UnLoadBundle();
        Assert.Null(loader.ReadFile("Main"));
    }
}
