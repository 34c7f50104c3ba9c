using System;
using System.Collections.Generic;
using UnityEngine;

// The fish tiles and what they launch: the PrefabRefs fields of fish tiles, projectiles, tentacles,
// the activated puffer, the narwhal and the swimming fish.
public static class FishTiles
{
    public static GameObject Prefab(string field)
    {
        switch (field)
        {
            case "tilePuffer": return Fish("FishTilePuffer", "Puffer", typeof(Puffer));
            case "tilePufferStatic": return Fish("FishTilePufferStatic", "Puffer", typeof(Puffer));
            case "tileSwordfishSideways": return Swordfish("FishTileSwordfish", "SwordfishSideways", false);
            case "tileSwordfishUpwards": return Swordfish("FishTileSwordfish", "SwordfishUpwards", true);
            case "tileSwordfishStaticSideways": return Swordfish("FishTileSwordfishStatic", "SwordfishSideways", false);
            case "tileSwordfishStaticUpwards": return Swordfish("FishTileSwordfishStatic", "SwordfishUpwards", true);
            // the half a swordfish the first of two swimming swordfish leaves: the second one completes it
            case "tileSwordfishSidewaysPartial": return Partial("FishTileSwordfishSidewaysPartial", "SwordfishSidewaysPartial");
            case "tileSwordfishUpwardsPartial": return Partial("FishTileSwordfishUpwardsPartial", "SwordfishUpwardsPartial");
            case "tileOctopus": return Octopus();

            case "swordfishUp": return Projectile("SwordfishUp", Vector2.up, 0f);
            case "swordfishDown": return Projectile("SwordfishDown", Vector2.down, 0f);
            case "swordfishLeft": return Projectile("SwordfishLeft", Vector2.left, 0f);
            case "swordfishRight": return Projectile("SwordfishRight", Vector2.right, 0f);
            case "activatedPuffer": return ActivatedPuffer();
            case "tentacle": return Tentacle();
            case "narwhalActivate": return Narwhal();
            case "swimmingFish": return SwimmingFish();
            default: return null;
        }
    }

    // a fish tile: a goal tile that falls, gathers, glows and activates when tapped
    static GameObject Fish(string name, string sprite, Type kind)
    {
        GoalTile goal = Tiles.GoalTileBase(name, sprite, "FishTile");
        GameObject go = goal.gameObject;
        goal.gatherable = go.AddComponent<Gatherable>();
        goal.fallable = go.AddComponent<Fallable>();
        goal.glowable = go.AddComponent<Glowable>();
        if (kind != null) go.AddComponent(kind);
        go.AddComponent<FishTile>();
        return go;
    }

    // half a swordfish is no Swordfish goal: its GoalTile stays off, so it takes no goal type from its name
    // and counts nothing when the second fish replaces it; the whole swordfish counts once
    static GameObject Partial(string name, string sprite)
    {
        GameObject go = Fish(name, sprite, null);
        go.GetComponent<GoalTile>().enabled = false;
        return go;
    }

    static GameObject Swordfish(string name, string sprite, bool vertical)
    {
        GameObject go = Fish(name, sprite, typeof(Swordfish));
        Swordfish sf = go.GetComponent<Swordfish>();
        sf.isVertical = vertical;
        sf.defaultLayer = 1;
        return go;
    }

    // the octopus takes the colour of the shells it zaps; its live sprite plays "Activate"
    static GameObject Octopus()
    {
        GameObject go = Fish("FishTileOctopus", "OctopusMulticolor", typeof(Octopus));
        Transform spriteT = go.transform.Find("sprite");
        SpriteRenderer live = Build.SpriteGo("OctopusLive", spriteT, Build.Sprite("OctopusLive"));
        live.gameObject.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController()
            .AddState("Idle", 1f, null, true).AddState("Activate", 1f, "Idle").AddTrigger("Activate", "Activate");
        go.GetComponent<Octopus>().colorableSRs = new List<SpriteRenderer> { spriteT.GetComponent<SpriteRenderer>(), live };
        go.GetComponent<GoalTile>().colorable = go.AddComponent<Colorable>();
        return go;
    }

    // a projectile: a kinematic trigger whose sprite tells it when it leaves the screen
    static GameObject Projectile(string name, Vector2 direction, float collectDelay)
    {
        GameObject go = Build.Prefab(name, typeof(Rigidbody2D), typeof(BoxCollider2D));
        go.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        go.GetComponent<BoxCollider2D>().isTrigger = true;
        go.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        Build.SpriteGo("sprite", go.transform, Build.Sprite(name)).gameObject.AddComponent<RenderVisibilityTattler>();
        go.AddComponent<Projectile>().collectDelay = collectDelay;
        go.AddComponent<Swim>().velocity = direction * 15f;
        return go;
    }

    // the clip that carries a swordfish across the board (the stand-in Animator moves nothing)
    class Swim : MonoBehaviour
    {
        public Vector2 velocity;
        void OnEnable() { GetComponent<Rigidbody2D>().velocity = velocity; }
    }

    // the puffer blown up over the 3×3 (or 7×7) box it clears
    static GameObject ActivatedPuffer()
    {
        GameObject go = Projectile("ActivatedPuffer", Vector2.zero, 0.06f);
        go.GetComponent<BoxCollider2D>().size = Vector2.one;
        go.AddComponent<PufferAnim>();
        return go;
    }

    static GameObject Tentacle()
    {
        GameObject go = Build.Prefab("Tentacle");
        go.AddComponent<Tentacle>().sRends = new[] { Build.SpriteGo("sprite", go.transform, Build.Sprite("Tentacle")) };
        return go;
    }

    // the narwhal's strike: its clip's events break the target
    static GameObject Narwhal()
    {
        GameObject go = Build.Prefab("NarwhalActivate", typeof(NarwhalActivate));
        Build.SpriteGo("sprite", go.transform, Build.Sprite("NarwhalActivate"));
        go.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController().AddState("NarwhalActivate", 1f, null, false,
            new AnimationEvent { time = 0.1f, functionName = "PlayActivateSound" },
            new AnimationEvent { time = 0.3f, functionName = "BumpTargetTile" },
            new AnimationEvent { time = 0.5f, functionName = "AnimationReachedBreakPoint" },
            new AnimationEvent { time = 1f, functionName = "AnimationCompleted" });
        return go;
    }

    // a fish that swims to its target under the forces SwimmingFish gives it
    static GameObject SwimmingFish()
    {
        GameObject go = Build.Prefab("SwimmingFish", typeof(Rigidbody2D), typeof(AudioSource));
        go.tag = "SwimmingFish";
        var rb = go.GetComponent<Rigidbody2D>();
        rb.gravityScale = 0f;
        rb.mass = 0.004f;
        rb.drag = 6f;
        Build.SpriteGo("sprite", go.transform, null);
        go.AddComponent<SwimmingFish>();
        return go;
    }
}
