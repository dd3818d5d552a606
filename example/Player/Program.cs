/*
 * Parses the command line, points Application's streaming and persistent paths at the repository's
 * StreamingAssets and the given data folder, and creates the AppMain object. It then drives
 * PlayerLoop at a fixed 1/30 s step until a quit is requested or the time limit passes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

// The host's part: plays the Unity player for the game's first scene.
// Usage: Player --data DIR [--seconds N]   (run from the repository root)
public static class Player {
    public static int Main(string[] args) {
        string data = null;
        double seconds = 30;
        // Arguments are read as flag and value pairs, so a trailing flag with no value is skipped
        // and an unknown flag's value is ignored.
        for (int i = 0; i + 1 < args.Length; i += 2) {
            if (args[i] == "--data") data = args[i + 1];
            else if (args[i] == "--seconds") seconds = double.Parse(args[i + 1], System.Globalization.CultureInfo.InvariantCulture);
        }
        if (data == null) {
            Console.Error.WriteLine("usage: Player --data DIR [--seconds N]");
            return 2;
        }
        Directory.CreateDirectory(data);
        Application.streamingAssetsPath = Path.GetFullPath("src/StreamingAssets");
        Application.persistentDataPath = Path.GetFullPath(data);
        new GameObject("AppMain").AddComponent<AppMain>();
        Stopwatch clock = Stopwatch.StartNew();
        while (!Application.quitRequested && clock.Elapsed.TotalSeconds < seconds) {
            PlayerLoop.Run(1 / 30f);
            Thread.Sleep(33);
        }
        Console.WriteLine(Application.quitRequested ? "Player: quit" : "Player: time is up");
        return 0;
    }
}
