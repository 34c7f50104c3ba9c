using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

// The level prefabs that LevelLoader loads from Resources "Levels/LevelNNN", built from the plain
// layouts in Levels/LevelNNN.txt: one character a cell, rows top to bottom, columns left to right,
// centred on x 0. The first grid is BasicTiles, a line "overlay" starts OverlayTiles and a line
// "portals" starts Portals. Each cell becomes a placeholder whose sprite (a SpriteRefs field) picks its
// tile; '.' is a hole (an inactive placeholder), ' ' or '.' in overlay and portal grids is nothing;
// lines starting with '#' are comments.
public static class Levels
{
    // cell character: the SpriteRefs field of its placeholder's sprite
    static readonly Dictionary<char, string> cellSprites = new Dictionary<char, string>
    {
        {'r', "Red"}, {'o', "Orange"}, {'y', "Yellow"}, {'g', "Green"}, {'b', "Blue"}, {'p', "Purple"},
        {'*', "Wild"}, {'e', "EmptySquare"}, {'.', "EmptySquare"},
    };

    public static List<string> Layout(string name)
    {
        Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Levels/" + name + ".txt");
        if (stream == null) return null;
        var lines = new List<string>();
        foreach (string line in new StreamReader(stream).ReadToEnd().Split('\n'))
        {
            string l = line.TrimEnd('\r');
            if (l.Trim().Length > 0 && !l.StartsWith("#")) lines.Add(l);
        }
        return lines;
    }

    public static GameObject Prefab(string name)
    {
        List<string> layout = Layout(name);
        if (layout == null) return null;

        GameObject level = Build.Prefab(name);
        var grids = new Dictionary<string, List<string>> { { "BasicTiles", new List<string>() } };
        List<string> grid = grids["BasicTiles"];
        foreach (string line in layout)
        {
            if (line == "overlay") grids["OverlayTiles"] = grid = new List<string>();
            else if (line == "portals") grids["Portals"] = grid = new List<string>();
            else grid.Add(line);
        }
        foreach (var pair in grids) AddGrid(level.transform, pair.Key, pair.Value);
        return level;
    }

    static void AddGrid(Transform level, string name, List<string> rows)
    {
        Transform gridT = Build.Go(name, level).transform;
        bool basic = name == "BasicTiles";
        int columns = 0;
        foreach (string row in rows) columns = Mathf.Max(columns, row.Length);
        for (int c = 0; c < columns; c++)
        {
            Transform columnT = Build.Go("Column", gridT, new Vector3(c - columns / 2, 0f, 0f)).transform;
            for (int row = 0; row < rows.Count; row++)
            {
                char cell = c < rows[row].Length ? rows[row][c] : ' ';
                if (cell == ' ' || (!basic && cell == '.')) continue;
                AddCell(columnT, name, cell, new Vector3(0f, 4 - row, 0f));
            }
        }
    }

    static void AddCell(Transform columnT, string gridName, char cell, Vector3 pos)
    {
        string spriteName;
        if (!cellSprites.TryGetValue(cell, out spriteName)) { Debug.LogWarning("no tile for cell '" + cell + "'"); return; }
        SpriteRenderer sr = Build.SpriteGo("Tile", columnT, Build.Sprite(spriteName));
        sr.transform.localPosition = pos;
        if (cell == '.') sr.gameObject.SetActive(false);
    }
}
