using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Boots the game the way the stand-in player does, on a fresh save folder, and drives it with taps and waits.
public sealed class TestGame : IDisposable
{
    /// <summary>
    /// A unique folder per game keeps saves from leaking between tests. Dispose deletes it.
    /// </summary>
    public readonly string SaveDir = Path.Combine(Path.GetTempPath(), "matchy-test-" + Guid.NewGuid().ToString("N"));
    public readonly List<string> Log = new List<string>();
    public Host Host { get; private set; }
    public GlobalRefs R { get { return Util.GlobalRefs(); } }

    public TestGame()
    {
        Directory.CreateDirectory(SaveDir);
        // This is set before WithLevelsBeaten or Boot, both of which touch saves.
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", SaveDir);
        Application.logToConsole = false;
        // The static event holds this instance until Dispose unsubscribes. Otherwise, earlier
        // games would keep appending to their logs.
        Application.logMessageReceived += Record;
    }

    void Record(string text, string stack, LogType type) { Log.Add(text); }

    // progress as the game saves it: a high score for each level up to the given one
    public TestGame WithLevelsBeaten(int lastLevel)
    {
        // The index is the level number, and index 0 is unused. Levels above lastLevel keep a
        // score of 0. A lastLevel of 2000 or more throws.
        var scores = new int[2000];
        for (int i = 1; i <= lastLevel; i++) scores[i] = 1000;
        Runtime.Reset();
        new GameObject("SaveLoad").AddComponent<SaveLoad>().SaveIntArray("MFhsRcd", scores);
        return this;
    }

    public TestGame Boot(float seconds = 3f)
    {
        // Every Boot makes a new Host, so Restart keeps the save folder but not the running game.
        Host = new Host(TextWriter.Null);
        Host.Wait(seconds);
        return this;
    }

    // a restart of the player on the same save
    public TestGame Restart(float seconds = 3f)
    {
        return Boot(seconds);
    }

    public GameObject Find(string path)
    {
        GameObject go = Host.Find(path);
        // This fails with the path in the message rather than with a null reference later.
        Assert.True(go != null, "no object at " + path);
        return go;
    }

    public void Tap(string path) { Host.Tap(Find(path)); }

    public string Text(string path) { return Find(path).GetComponent<TMPro.TMP_Text>().text; }

    public bool Shown(string path)
    {
        GameObject go = Host.Find(path);
        // A Unity object tests false when it is null or destroyed. Unlike Find, this asserts
        // nothing.
        return go && go.activeInHierarchy;
    }

    // closes the dialogs that are up (the map queues some at start), as their close buttons do
    public void CloseDialogs()
    {
        List<DialogAnims> up;
        // The list is queried again after each wait, because hiding one dialog can bring up a
        // queued one. Dialogs already exiting are skipped, so Hide is never called twice on them.
        while ((up = UnityEngine.Object.FindObjectsOfType<DialogAnims>().Where(d => !d.Exiting).ToList()).Count > 0)
        {
            up.ForEach(d => d.Hide());
            Host.Wait(1f);
        }
    }

    // a level's start dialog, as the map's next level button opens it, its pre-level boosters toggled, then Play
    public TestGame PlayLevel(int level, params string[] preLevelBoosters)
    {
        const string panel = "GlobalCanvas/Dialogs/LevelStartDialog/Panel/";
        CloseDialogs();
        R.levelStartDialog.SetupAndShow(level);
        Host.Wait(1f);
        foreach (string toggle in preLevelBoosters) Tap(panel + "PreLevelBoosters/" + toggle);
        Tap(panel + "PlayButton");
        Host.Wait(4f);
        Assert.Equal(level, R.levelLoader.CurrentLevelNumber);
        return this;
    }

    public void NoExceptions()
    {
        // The message lists every exception recorded, not just the first.
        Assert.True(Runtime.Exceptions.Count == 0, string.Join("\n", Runtime.Exceptions.Select(e => "" + e)));
    }

    public void Dispose()
    {
        Application.logMessageReceived -= Record;
        Runtime.Reset();
        // A locked file leaves the folder behind rather than failing the test. Other exception
        // types still propagate.
        try { Directory.Delete(SaveDir, true); } catch (IOException) { }
    }
}
