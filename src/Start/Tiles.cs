/*
 * Builds prefabs in code. FillPrefabRefs walks PrefabRefs by reflection and stores, for each
 * GameObject field, what Prefab returns for that field's name. Prefab maps known names to builders
 * for the six colour tiles, the tile background, pooled FX, trails, bursts and HUD items. Unknown
 * names go on to FishTiles, then SpecialTiles, then a bare prefab named after the field.
 * GoalTileBase is the common core: BasicTile adds the matching parts on top of it, and FishTiles
 * builds its fish on it too. GoalTilePrefab serves the "LevelGoalTiles/…" Resources path by
 * handing off to SpecialTiles.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The tile, FX and HUD item prefabs that PrefabRefs names, and the "LevelGoalTiles/…" prefabs of
// Resources: each with the components, children, tag and collider its code asks for.
public static class Tiles
{
    // every GameObject field of PrefabRefs gets its prefab
    public static void FillPrefabRefs(GlobalRefs refs)
    {
        // Only public instance fields are considered, and fields of other types are left
        // untouched. Because the default case ends in Build.Prefab, a field name with no builder
        // gets a prefab named after it rather than keeping its old value.
        foreach (FieldInfo f in typeof(PrefabRefs).GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (f.FieldType == typeof(GameObject)) f.SetValue(refs.prefabs, Prefab(f.Name));
    }

    static GameObject Prefab(string field)
    {
        switch (field)
        {
            case "tileBlue": return BasicTile("TileBasicBlue", "Blue");
            case "tileGreen": return BasicTile("TileBasicGreen", "Green");
            case "tileOrange": return BasicTile("TileBasicOrange", "Orange");
            case "tilePurple": return BasicTile("TileBasicPurple", "Purple");
            case "tileRed": return BasicTile("TileBasicRed", "Red");
            case "tileYellow": return BasicTile("TileBasicYellow", "Yellow");
            case "tileEmpty": return Build.Prefab("TileEmpty");
            case "tileBG": return TileBG();
            case "columnStop": return Build.Prefab("ColumnStop");

            case "collectedFX": return Fx("CollectedFX");
            case "matchablePopFX": return Fx("MatchablePopFX", "ShellPop");
            case "sparkleShockFX": return Fx("SparkleShockFX");
            case "smallSparkleShockFX": return Fx("SmallSparkleShockFX");
            case "mdLrgSparkleShockFX": return Fx("MdLrgSparkleShockFX");
            case "largeSparkleShockFX": return Fx("LargeSparkleShockFX");
            case "boostPopFX": return Fx("BoostPopFX", "Pulse");
            case "glowTrailFX": return Trail("GlowTrailFX");
            case "bubbleTrailParticles": return Trail("BubbleTrailParticles");
            case "rainbowTrailFX": return Trail("RainbowTrailFX", "Trail");
            case "starBurstFX": return Burst("StarBurstFX");
            case "fishGlowFX": return Build.Prefab("FishGlowFX", typeof(ParticleSystem));
            case "glowParticles": return Build.Prefab("GlowParticles", typeof(ParticleSystem));

            case "pointsText": return PointsText();
            case "progressIndicator": return Build.UiPrefab("ProgressIndicator", typeof(Image));
            case "progressStarIndicator": return ProgressStar();
            case "goalItemPrefab": return GoalItem("GoalItem");
            case "notification": return Notification();
            case "animatedImageStar": return Build.UiPrefab("AnimatedImageStar", typeof(Image), typeof(AnimatedImage));
            case "animatedImageCoin": return Build.UiPrefab("AnimatedImageCoin", typeof(Image), typeof(AnimatedImage));
            case "fishPiperHudButton": case "starfishTourneyHudButton": case "starfishTourneyLeaderRow": return EventDialogs.Prefab(field);

            // The first non-null result wins, so a name FishTiles knows is never offered to
            // SpecialTiles. A field named fooBar that neither of them knows becomes
            // Build.Prefab("FooBar").
            default: return FishTiles.Prefab(field) ?? SpecialTiles.Prefab(field) ?? Build.Prefab(UpperFirst(field));
        }
    }

    public static GameObject GoalTilePrefab(string name)
    {
        return SpecialTiles.GoalTilePrefab(name);
    }

    static string UpperFirst(string s)
    {
        // C# field names are never empty, so s[0] always exists. Only the first character changes:
        // tileFoo becomes TileFoo.
        return char.ToUpper(s[0]) + s.Substring(1);
    }

    // ---- tiles ----

    // the parts every goal tile has: its sprite child, GoalTile with its animations, the shaker and a collider
    public static GoalTile GoalTileBase(string name, string sprite, string tag = "Tile")
    {
        GameObject go = Build.Prefab(name);
        go.tag = tag;
        Build.SpriteGo("sprite", go.transform, Build.Sprite(sprite));
        GoalTile goal = go.AddComponent<GoalTile>();
        // These two are read with GetComponent, not added here, so they are set only if the object
        // already carries those components.
        goal.goalTileAnim = go.GetComponent<GoalTileAnimation>();
        goal.tileAnim = go.GetComponent<TileAnimation>();
        goal.bumpShaker = go.AddComponent<BumpShakeAnimation>();
        // A 0.9 square inside the one-unit cell leaves 0.05 on every side, so the colliders of
        // neighbouring tiles do not overlap.
        go.AddComponent<BoxCollider2D>().size = new Vector2(0.9f, 0.9f);
        return goal;
    }

    public static GameObject BasicTile(string name, string sprite, Type matchType = null)
    {
        GoalTile goal = GoalTileBase(name, sprite);
        GameObject go = goal.gameObject;
        // This child has no sprite and its renderer starts disabled.
        Build.SpriteGo("IndicatorMesh", go.transform, null).enabled = false;
        goal.matchable = go.AddComponent<Matchable>();
        // Gatherable is also read rather than added, so it is set only if something already put it
        // on the object.
        goal.gatherable = go.GetComponent<Gatherable>();
        goal.matchable.goal = goal;
        // With no type given the match type is Basic. The cast needs matchType to derive from
        // MatchableType, or this line throws.
        goal.matchable.matchType = (MatchableType)go.AddComponent(matchType ?? typeof(Basic));
        goal.matchable.matchReact = go.AddComponent<MatchReact>();
        goal.colorable = go.AddComponent<Colorable>();
        goal.fallable = go.AddComponent<Fallable>();
        goal.glowable = go.AddComponent<Glowable>();
        return go;
    }

    static GameObject TileBG()
    {
        GameObject go = Build.Prefab("TileBG");
        // The "Slot" tag keeps board backgrounds apart from goal tiles, which GoalTileBase tags
        // "Tile" or "FishTile".
        go.tag = "Slot";
        Build.SpriteGo("sprite", go.transform, Build.Sprite("TileBG"));
        return go;
    }

    // ---- FX ----

    // pooled particles: played when taken from the pool, back in the pool after a while
    static GameObject Fx(string name, params string[] children)
    {
        GameObject go = Build.Prefab(name, typeof(ParticleSystem));
        var fx = go.AddComponent<PoolableFX>();
        // Every system, the root and each named child, goes into allPS, so PoolableFX can treat
        // them together.
        fx.allPS.Add(go.GetComponent<ParticleSystem>());
        foreach (string child in children) fx.allPS.Add(Build.Go(child, go.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>());
        // AutoPoolable is read, not added, so this line depends on it already being on the object.
        go.GetComponent<AutoPoolable>().poolInSeconds = 1.5f;
        return go;
    }

    // a swimmer's trail: it leaves with its swimmer and goes back to the pool a while after (BubbleTrail)
    static GameObject Trail(string name, params string[] children)
    {
        GameObject go = Build.Prefab(name, typeof(ParticleSystem), typeof(BubbleTrail));
        // The child systems are made here but not registered anywhere, unlike the ones in Fx.
        foreach (string child in children) Build.Go(child, go.transform, typeof(ParticleSystem));
        return go;
    }

    // particles made once, gone after they play
    static GameObject Burst(string name)
    {
        GameObject go = Build.Prefab(name, typeof(ParticleSystem));
        go.AddComponent<SelfDestruct>().inTime = 2f;
        return go;
    }

    // ---- HUD items ----

    static GameObject PointsText()
    {
        GameObject go = Build.UiPrefab("PointsText");
        var points = go.AddComponent<PointsText>();
        points.pointsText = go.AddComponent<TextMeshProUGUI>();
        points.animator = go.AddComponent<Animator>();
        // The single FloatUp state and the pool delay below are both 1, so the text returns to the
        // pool as its float ends.
        points.animator.runtimeAnimatorController = new RuntimeAnimatorController().AddState("FloatUp", 1f);
        go.AddComponent<AutoPoolable>().poolInSeconds = 1f;
        return go;
    }

    static GameObject ProgressStar()
    {
        GameObject go = Build.UiPrefab("ProgressStarIndicator", typeof(Image), typeof(BumpShakeAnimation));
        go.GetComponent<Image>().sprite = Build.Sprite("ProgressStar");
        return go;
    }

    public static GameObject GoalItem(string name)
    {
        // The child names GoalIcon, GoalNumberText, GoalCheck and GoalX are what code looks up on
        // a goal item. The icon and text start empty.
        GameObject go = Build.UiPrefab(name, typeof(BumpShakeAnimation));
        Build.Image("GoalIcon", go.transform);
        Build.Text("GoalNumberText", go.transform);
        Build.Image("GoalCheck", go.transform, Build.Sprite("CheckmarkIcon"));
        Build.Image("GoalX", go.transform, Build.Sprite("GoalX"));
        return go;
    }

    static GameObject Notification()
    {
        GameObject go = Build.UiPrefab("Notification", typeof(Image), typeof(TrayAnimation), typeof(Notification));
        var tray = go.GetComponent<TrayAnimation>();
        // The tray rests 150 below its anchor when shown and 150 above it when hidden, which
        // places it off the top edge.
        tray.showPos = new Vector3(0f, -150f, 0f);
        tray.hidePos = new Vector3(0f, 150f, 0f);
        Build.Text("Text", go.transform);
        return go;
    }
}
