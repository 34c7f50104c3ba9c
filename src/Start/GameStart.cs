using System;
using System.Collections.Generic;
using UnityEngine;

// The start: what the Unity project held outside its scripts. It builds the two scenes
// (the loading scene and "Game") and serves the prefabs that the code loads through Resources.
public static class GameStart
{
    static readonly Dictionary<string, UnityEngine.Object> loaded = new Dictionary<string, UnityEngine.Object>();

    // the host (the stand-in player or a test) calls this once, then runs frames
    public static void Boot()
    {
        Runtime.SceneBuilder = BuildScene;
        Resources.Provider = Load;
        Runtime.LoadScene("Loading");
    }

    static void BuildScene(string name)
    {
        if (name == "Loading")
        {
            Build.Go("GameSceneLoader", null, typeof(GameSceneLoader));
        }
        else if (name == "Game")
        {
            GameScene.Create();
        }
        else
        {
            Debug.LogError("Scene '" + name + "' couldn't be loaded");
        }
    }

    // Resources: built on first use, kept with the prefabs (built again after a reset destroyed them)
    static UnityEngine.Object Load(string path)
    {
        UnityEngine.Object asset;
        if (!loaded.TryGetValue(path, out asset) || !asset)
        {
            asset = Create(path);
            loaded[path] = asset;
        }
        return asset;
    }

    static UnityEngine.Object Create(string path)
    {
        int slash = path.IndexOf('/');
        string folder = slash < 0 ? "" : path.Substring(0, slash);
        string name = path.Substring(slash + 1);
        switch (folder)
        {
            case "Levels": return Levels.Prefab(name);
            case "Dialogs": return Dialogs.Prefab(name);
            case "LevelGoalTiles": return Tiles.GoalTilePrefab(name);
            case "Images": return Build.Sprite(name);
            default: return null;
        }
    }
}
