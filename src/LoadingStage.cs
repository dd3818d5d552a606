/*
 * Every public call goes through Show, which builds the object with its Text and Slider on first
 * use, activates it and sets both. Only CloseProgress hides it.
 */
using UnityEngine;
using UnityEngine.UI;

// The loading screen: one GameObject with a Text and a Slider, made on first use.
public static class LoadingStage
{
    static GameObject root;
    static Text text;
    static Slider slider;

    static void Show(string tip, float progress)
    {
        if (root == null)
        {
            root = new GameObject("LoadingStage");
            Object.DontDestroyOnLoad(root);
            // AddChild parents to root, so root must be assigned before these calls.
            text = AddChild<Text>("Text");
            slider = AddChild<Slider>("Slider");
        }
        root.SetActive(true);
        text.text = tip;
        slider.value = progress;
    }

    static T AddChild<T>(string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(root.transform);
        return go.AddComponent<T>();
    }

    public static void DisplayLoading()
    {
        Show("正在检查更新...", 0);
    }

    public static void CloseProgress()
    {
        // Before any Show there is nothing to hide, so this does nothing.
        if (root != null)
            root.SetActive(false);
    }

    public static void UpdateDecompress()
    {
        // Uses the 0 to 1 fraction that DecompressTask writes, so the bar moves once per extracted
        // zip.
        Show("正在解压资源...", UpdateManager.Instance.decompressPercent);
    }

    public static void UpdateInstall()
    {
        Show("正在安装新版本...", 1);
    }

    public static void UpdateProgress(float progress, string steps)
    {
        Show("正在下载新版本 " + steps, progress);
    }
}
