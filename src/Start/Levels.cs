using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

// The level prefabs that LevelLoader loads from Resources "Levels/LevelNNN", built from the plain
// layouts in Levels/LevelNNN.txt: one character a cell, rows top to bottom, columns left to right,
// centred on x 0. The first grid is BasicTiles, a line "overlay" starts OverlayTiles and a line
// "portals" starts Portals; every grid has the rows and columns of the first. Each cell becomes a
// placeholder whose sprite (a SpriteRefs field) picks its tile; '.' is a hole (an inactive placeholder),
// ' ' or '.' in overlay and portal grids is nothing; lines starting with '#' are comments.
// Legend (the sprite of the cell):
//   r o y g b p  Red … Purple        *  Wild (a colour of the level)   e  EmptySquare (a slot that fills)
//   1-5  Mermaid1-5                  c  Clamshell     k  ClamWild       K  ClamGun
//   a  Barnacle    6-9  BarnacleCounter1-4    A  BarnacleRainbow       x  Countdown
//   i  PrismaticWild   j  Teapot     u  Urchin        U  UrchinSpined   z  Anemone
//   w  Seaweed     W  SeaweedMom     s S $  RainbowStar4 5 6            h  PearlOyster   l  Beluga1
//   d D @  SandDollarQuarter Half Full            m M &  BottleMessage Corked Sealed
//   f  Puffer      -  SwordfishSideways   |  SwordfishUpwards   ~  OctopusMulticolor
//   n  a nest quarter, R O Y G B P  a coloured nest quarter: a 2×2 block of the same letter is one
//      nest, each cell takes NestTopLeft … NestBotRight (of its colour) by its place in the block
//   overlay: t  Trap   q  Bubble
//   portals: a lower case letter is a PortalIn, the upper case one the PortalOut it feeds
public static class Levels
{
    // cell character: the SpriteRefs field of its placeholder's sprite
    static readonly Dictionary<char, string> cellSprites = new Dictionary<char, string>
    {
        {'r', "Red"}, {'o', "Orange"}, {'y', "Yellow"}, {'g', "Green"}, {'b', "Blue"}, {'p', "Purple"},
        {'*', "Wild"}, {'e', "EmptySquare"}, {'.', "EmptySquare"},
        {'1', "Mermaid1"}, {'2', "Mermaid2"}, {'3', "Mermaid3"}, {'4', "Mermaid4"}, {'5', "Mermaid5"},
        {'c', "Clamshell"}, {'k', "ClamWild"}, {'K', "ClamGun"}, {'a', "Barnacle"}, {'A', "BarnacleRainbow"},
        {'6', "BarnacleCounter1"}, {'7', "BarnacleCounter2"}, {'8', "BarnacleCounter3"}, {'9', "BarnacleCounter4"},
        {'x', "Countdown"}, {'i', "PrismaticWild"}, {'j', "Teapot"}, {'u', "Urchin"}, {'U', "UrchinSpined"},
        {'z', "Anemone"}, {'w', "Seaweed"}, {'W', "SeaweedMom"}, {'s', "RainbowStar4"}, {'S', "RainbowStar5"},
        {'$', "RainbowStar6"}, {'h', "PearlOyster"}, {'l', "Beluga1"}, {'d', "SandDollarQuarter"},
        {'D', "SandDollarHalf"}, {'@', "SandDollarFull"}, {'m', "BottleMessage"}, {'M', "BottleMessageCorked"},
        {'&', "BottleMessageSealed"}, {'f', "Puffer"}, {'-', "SwordfishSideways"}, {'|', "SwordfishUpwards"},
        {'~', "OctopusMulticolor"}, {'t', "Trap"}, {'q', "Bubble"},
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
        int columns = 0;
        foreach (string row in grids["BasicTiles"]) columns = Mathf.Max(columns, row.Length);
        foreach (var pair in grids) AddGrid(level.transform, pair.Key, pair.Value, columns);
        return level;
    }

    static void AddGrid(Transform level, string name, List<string> rows, int columns)
    {
        Transform gridT = Build.Go(name, level).transform;
        bool basic = name == "BasicTiles", portals = name == "Portals";
        var portalIns = new Dictionary<char, GameObject>();
        var portalOuts = new List<KeyValuePair<char, Portal>>();
        for (int c = 0; c < columns; c++)
        {
            Transform columnT = Build.Go("Column", gridT, new Vector3(c - columns / 2, 0f, 0f)).transform;
            for (int row = 0; row < rows.Count; row++)
            {
                char cell = c < rows[row].Length ? rows[row][c] : ' ';
                if (cell == ' ' || (!basic && cell == '.')) continue;
                string sprite = portals ? (char.IsLower(cell) ? "PortalIn" : "PortalOut") : SpriteOf(rows, row, c);
                if (sprite == null) { Debug.LogWarning("no tile for cell '" + cell + "'"); continue; }
                SpriteRenderer sr = Build.SpriteGo(portals ? sprite : "Tile", columnT, Build.Sprite(sprite));
                sr.transform.localPosition = new Vector3(0f, 4 - row, 0f);
                if (cell == '.') sr.gameObject.SetActive(false);
                if (!portals) continue;
                Portal portal = sr.gameObject.AddComponent<Portal>();
                if (char.IsLower(cell)) portalIns[cell] = sr.gameObject;
                else portalOuts.Add(new KeyValuePair<char, Portal>(char.ToLower(cell), portal));
            }
        }
        foreach (var pair in portalOuts) pair.Value.sourcePortal = portalIns[pair.Key];
    }

    // the sprite of a cell; a nest quarter's sprite follows from its place in its 2×2 block
    static string SpriteOf(List<string> rows, int row, int c)
    {
        char cell = rows[row][c];
        string sprite;
        if (cell != 'n' && "ROYGBP".IndexOf(cell) < 0) return cellSprites.TryGetValue(cell, out sprite) ? sprite : null;
        int left = 0, up = 0;
        while (c - left > 0 && rows[row][c - left - 1] == cell) left++;
        while (row - up > 0 && c < rows[row - up - 1].Length && rows[row - up - 1][c] == cell) up++;
        return "Nest" + (up % 2 == 0 ? "Top" : "Bot") + (left % 2 == 0 ? "Left" : "Right") + (cell == 'n' ? "" : cellSprites[char.ToLower(cell)]);
    }
}
