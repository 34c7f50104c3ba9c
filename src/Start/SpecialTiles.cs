/*
 * Builds tile prefabs on request. Prefab maps a PrefabRefs field name to a new obstacle or goal
 * tile, and GoalTilePrefab parses a Resources name of the form Tile<Kind><Color>; both return null
 * for names they don't know. Most tiles come from Tile, which starts from Tiles.GoalTileBase, adds
 * the listed components and, for falling tiles, a Fallable. The per-kind builders then finish each
 * object by setting a layer or tag, adding animator controllers and child objects, and setting
 * references on GoalTile so it can reach the added components.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The special tiles: obstacle and goal tiles of PrefabRefs and Resources "LevelGoalTiles/…".
// Tiles that drop from above or must reach the bottom fall (Fallable); obstacles stay where they are,
// traps and bubbles sit in the overlay; the bubble is on the "Ignore Raycast" layer, so taps and the
// solid-tile queries reach the shell under it.
public static class SpecialTiles
{
    /// <summary>
    /// The order only affects matching: GoalTilePrefab takes the first colour the name ends with.
    /// </summary>
    static readonly string[] colors = { "Red", "Orange", "Yellow", "Green", "Blue", "Purple" };

    public static GameObject Prefab(string field)
    {
        switch (field)
        {
            case "tileUrchin": return Tile("TileUrchin", "Urchin", false);
            case "tileUrchinSpined": return Tile("TileUrchinSpined", "UrchinSpined", false, typeof(UrchinSpined));
            case "tileBubble": return Bubble();
            case "tileTrap": return Tile("TileTrap", "Trap", false, typeof(Trap));
            case "tileSeaweed": return Seaweed("TileSeaweed", "Seaweed");
            case "tileSeaweedGrow": return Seaweed("TileSeaweedGrow", "Seaweed");
            case "tileSeaweedMom": return Seaweed("TileSeaweedMom", "SeaweedMom");
            case "tilePlaceholder": return Placeholder();
            case "tileBottleMessage": return Tile("TileBottleMessage", "BottleMessage", true, typeof(BottleMessage));
            case "tilePearlOyster": return Oyster();
            case "pearl": return Tile("TilePearl", "Pearl", false);
            case "tileBeluga": return Tile("TileBeluga", "Beluga1", false, typeof(Beluga));
            case "tileAnemone": return Tile("TileAnemone", "Anemone", false);
            case "tileRainbowStar4": return RainbowStar(4);
            case "tileRainbowStar5": return RainbowStar(5);
            case "tileRainbowStar6": return RainbowStar(6);
            case "tileMermaid1": return Mermaid(1);
            case "tileMermaid2": return Mermaid(2);
            case "tileMermaid3": return Mermaid(3);
            case "tileMermaid4": return Mermaid(4);
            case "tileMermaid5": return Mermaid(5);
            // The mermaid puppet comes from the game scene's builder, parented under the prefab
            // holder, rather than from Tile.
            case "mermaidPuppet": return GameScene.MermaidPuppet(Build.PrefabHolder()).gameObject;
            case "tileSandDollarQuarter": return SandDollar("Quarter", global::SandDollar.Size.Quarter);
            case "tileSandDollarHalf": return SandDollar("Half", global::SandDollar.Size.Half);
            case "tileSandDollarFull": return SandDollar("Full", global::SandDollar.Size.Full);
            case "tileClamshell": return Tile("TileClamshell", "Clamshell", true);
            case "tileClamGun": return ClamGun();
            // All four nest quarters here share the Nest builder with no colour component, and
            // only the top left one gets baby fish.
            case "nestTopLeft": return Nest("TileNestTopLeft", "NestTopLeft", null);
            case "tileNestTopRight": return Nest("TileNestTopRight", "NestTopRight", null);
            case "tileNestBotLeft": return Nest("TileNestBotLeft", "NestBotLeft", null);
            case "tileNestBotRight": return Nest("TileNestBotRight", "NestBotRight", null);
            case "babyFish": return Tile("TileBabyFish", "BabyFish", false);
            // Portal pieces are plain sprites and particle systems with no GoalTile.
            case "portalInSprite": return Build.SpriteGo("PortalInSprite", Build.PrefabHolder(), Build.Sprite("PortalIn")).gameObject;
            case "portalOutSprite": return Build.SpriteGo("PortalOutSprite", Build.PrefabHolder(), Build.Sprite("PortalOut")).gameObject;
            case "portalInParticles": return Build.Prefab("PortalInParticles", typeof(ParticleSystem));
            case "portalOutParticles": return Build.Prefab("PortalOutParticles", typeof(ParticleSystem));
            default: return null;
        }
    }

    // "LevelGoalTiles/<name>": TileBarnacle and the coloured kinds, Tile<Kind><Color>
    public static GameObject GoalTilePrefab(string name)
    {
        // The barnacle name has no colour suffix, so it is handled before the colour parsing.
        if (name == "TileBarnacle") return Tile(name, "Barnacle", false, typeof(CounterableBarnacle));
        string color = Array.Find(colors, c => name.EndsWith(c));
        if (!name.StartsWith("Tile") || color == null) return null;
        // The kind is whatever lies between Tile and the colour. TileCountdownRed has 16
        // characters, so this is Substring(4, 16 - 4 - 3), which gives Countdown.
        string kind = name.Substring(4, name.Length - 4 - color.Length);
        if (kind == "Prismatic")
        {
            // Prismatic and Countdown tiles are built on Tiles.BasicTile rather than GoalTileBase,
            // and they return before the colorable wiring below.
            GameObject prism = Tiles.BasicTile(name, kind + color, typeof(Prismatic));
            // A one-element array that holds a child particle system for the prismatic effects.
            prism.GetComponent<Prismatic>().pSystems = new[] { Build.Go("PrismaticEffects", prism.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>() };
            return prism;
        }
        if (kind == "Countdown")
        {
            GameObject bomb = Tiles.BasicTile(name, kind + color, typeof(Countdownable));
            // A child named countdownTextMesh, carrying a TextMesh.
            Build.Go("countdownTextMesh", bomb.transform, typeof(TextMesh));
            return bomb;
        }
        if (kind == "BabyFish") return Tile(name, "BabyFishColorful", false);
        // Nest kinds such as NestTopLeft keep their quarter in the name, so the Nest builder still
        // gives the top left quarter its baby fish. Only Clam kinds fall, and only Teapot kinds
        // get a Teapot.
        GameObject go = kind.StartsWith("Nest") ? Nest(name, kind + color, typeof(Colorable))
            : Tile(name, kind + color, kind == "Clam", typeof(Colorable), kind == "Teapot" ? typeof(Teapot) : null);
        // Links GoalTile to the Colorable added just above, for both coloured nests and plain
        // coloured tiles.
        go.GetComponent<GoalTile>().colorable = go.GetComponent<Colorable>();
        return go;
    }

    // a goal tile with its sprite, the given components and, if it falls, a Fallable
    static GameObject Tile(string name, string sprite, bool falls, params Type[] components)
    {
        GoalTile goal = Tiles.GoalTileBase(name, sprite);
        // Null entries are skipped, which lets callers pass an optional type such as the Teapot
        // choice or a nest's null colour component.
        foreach (Type t in components) if (t != null) goal.gameObject.AddComponent(t);
        if (falls) goal.fallable = goal.gameObject.AddComponent<Fallable>();
        return goal.gameObject;
    }

    static GameObject Bubble()
    {
        GameObject go = Tile("TileBubble", "Bubble", false);
        // The layer is set on the root object only; any children keep their own layer.
        go.layer = 2;
        return go;
    }

    static GameObject Seaweed(string name, string sprite)
    {
        GameObject go = Tile(name, sprite, false, typeof(Seaweed));
        // All three seaweed kinds carry the BlockingTile tag, and the growing kind uses the plain
        // Seaweed sprite.
        go.tag = "BlockingTile";
        return go;
    }

    // the teapot's gift: shows the tile it becomes after the move
    static GameObject Placeholder()
    {
        // A bare prefab with no GoalTile, whose new and empty SpriteRenderer is handed to the
        // spawner.
        GameObject go = Build.Prefab("TilePlaceholder");
        go.AddComponent<PlaceholderSpawner>().sr = go.AddComponent<SpriteRenderer>();
        return go;
    }

    // the oyster's "dispense" clip releases a pearl
    static GameObject Oyster()
    {
        // The Animator is added through Tile's component list, so it already exists when the
        // controller is set on the next line.
        GameObject go = Tile("TilePearlOyster", "PearlOyster", false, typeof(Animator), typeof(PearlOyster));
        // Dispense lasts 0.5 seconds and then returns to Idle. Its event at 0.3 seconds calls
        // ReleaseAPearl, and the lower-case dispense trigger starts it.
        go.GetComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController()
            .AddState("Idle", 1f, null, true).AddState("Dispense", 0.5f, "Idle", false, new AnimationEvent { time = 0.3f, functionName = "ReleaseAPearl" })
            .AddTrigger("dispense", "Dispense");
        return go;
    }

    // the clam gun digs in three steps, then pulls out clams
    static GameObject ClamGun()
    {
        GameObject go = Tile("TileClamGun", "ClamGun", false);
        // There are three resting states, each reached by its trigger goto1 to goto3. PullOut
        // lasts 0.5 seconds and then returns to State1.
        var ctrl = new RuntimeAnimatorController().AddState("State1", 1f, null, true).AddState("State2", 1f, null, true)
            .AddState("State3", 1f, null, true).AddState("PullOut", 0.5f, "State1");
        for (int i = 1; i <= 3; i++) ctrl.AddTrigger("goto" + i, "State" + i);
        // The Animator goes on the tile's first child, not on the root, so the tile must already
        // have a child when this runs.
        go.transform.GetChild(0).gameObject.AddComponent<Animator>().runtimeAnimatorController = ctrl.AddTrigger("playPullOut", "PullOut");
        go.AddComponent<ClamGun>();
        return go;
    }

    // a rainbow star: a dotted overlay a needed colour, lit when that colour is matched next to it
    static GameObject RainbowStar(int colorCount)
    {
        GameObject go = Tile("TileRainbowStar" + colorCount, "RainbowStar" + colorCount, false, typeof(ParticleSystem));
        RainbowStar star = Build.Placeholders(go.AddComponent<RainbowStar>());
        star.ps = go.GetComponent<ParticleSystem>();
        star.colorOverlays = new SpriteRenderer[colorCount];
        // There is one overlay per colour the star needs, named ColorOverlay0 upward, and each
        // starts without a sprite; a six-colour star gets six.
        for (int i = 0; i < colorCount; i++) star.colorOverlays[i] = Build.SpriteGo("ColorOverlay" + i, go.transform, null);
        return go;
    }

    static GameObject Mermaid(int index)
    {
        GameObject go = Tile("TileMermaid" + index, "Mermaid" + index, true);
        // Mermaids fall, and GoalTile gets a reference to the Mermaid added here.
        go.GetComponent<GoalTile>().mermaid = go.AddComponent<Mermaid>();
        return go;
    }

    static GameObject SandDollar(string size, SandDollar.Size mySize)
    {
        GameObject go = Tile("TileSandDollar" + size, "SandDollar" + size, true);
        GoalTile goal = go.GetComponent<GoalTile>();
        goal.glowable = go.AddComponent<Glowable>();
        go.AddComponent<SandDollar>().MySize = mySize;
        // Gatherable is looked up rather than added, so the field is set only if a component
        // already on the tile is a Gatherable.
        goal.gatherable = go.GetComponent<Gatherable>();
        return go;
    }

    // a quarter of a 2×2 nest; the top left one holds the ten baby fish the nest releases
    static GameObject Nest(string name, string sprite, Type colorable)
    {
        GameObject go = Tile(name, sprite, false, typeof(Nest), colorable);
        if (!name.Contains("TopLeft")) return go;
        Nest nest = go.GetComponent<Nest>();
        nest.babyClowns = new List<GameObject>();
        for (int i = 0; i < 10; i++)
        {
            SpriteRenderer baby = Build.SpriteGo("BabyFish" + i, go.transform, Build.Sprite("BabyFish"));
            // The babies sit on a circle of radius 0.4 around (0.5, -0.5), which is the middle of
            // a 2×2 block of unit cells seen from its top left cell. Ten steps of 0.63 radians add
            // up to 6.3, about one full turn. Fish 0 sits at (0.9, -0.5).
            baby.transform.localPosition = new Vector3(0.5f + 0.4f * Mathf.Cos(i * 0.63f), -0.5f + 0.4f * Mathf.Sin(i * 0.63f), 0f);
            nest.babyClowns.Add(baby.gameObject);
        }
        return go;
    }
}
