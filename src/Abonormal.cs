/*
 * Builds one hidden dialog tree on first use and keeps it across scene loads. Every public call
 * runs Make first, so callers need no setup order. Show rebinds both buttons before making the
 * dialog visible.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// The message dialog: title and message Texts and two Buttons, made on first use.
public static class Abonormal
{
    static GameObject root;
    static Text title, message, cancelName, okName;
    static Button cancel, ok;

    static void Make()
    {
        // root guards the whole build, so repeated calls build nothing more and the child fields
        // are set only once.
        if (root != null)
            return;
        root = new GameObject("Abonormal");
        UnityEngine.Object.DontDestroyOnLoad(root);
        title = AddChild<Text>(root, "Title");
        message = AddChild<Text>(root, "Message");
        cancel = AddChild<Button>(root, "Cancel");
        cancelName = AddChild<Text>(cancel.gameObject, "Text");
        ok = AddChild<Button>(root, "Ok");
        okName = AddChild<Text>(ok.gameObject, "Text");
        title.text = "提示";
        cancelName.text = "取消";
        okName.text = "确定";
        root.SetActive(false);
    }

    static T AddChild<T>(GameObject parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go.AddComponent<T>();
    }

    public static void SetTitle(string text)
    {
        Make();
        title.text = text;
    }

    public static void SetButtonName(string cancelText, string okText)
    {
        Make();
        cancelName.text = cancelText;
        okName.text = okText;
    }

    // keepOpen leaves the dialog up after an ok press; cancel always closes it.
    public static void Show(string msg, Action onOk, Action onCancel, bool keepOpen)
    {
        Make();
        message.text = msg;
        Bind(ok, onOk, keepOpen);
        Bind(cancel, onCancel, false);
        root.SetActive(true);
    }

    static void Bind(Button button, Action action, bool keepOpen)
    {
        // Old listeners are dropped first; without this each Show would add another handler, and
        // one press would run every earlier callback too.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(() =>
        {
            // The dialog hides before the action runs, so an action that calls Show again leaves
            // the new dialog visible.
            if (!keepOpen)
                root.SetActive(false);
            if (action != null)
                action();
        });
    }
}
