/*
 * Checks every level's goal data against its prefab loaded from Resources and reports each problem
 * as a Unity console warning rather than stopping. ValidateAllGoals walks the level numbers and
 * hands each goal entry to ValidateLevel, which runs the individual checks in turn. Most checks
 * count tiles by walking the prefab as subroot, then column, then tile, and turn each tile's
 * sprite into a goal type with GoalFromSprite. GoalRandomlyDrops and GoalLeadsToGoal decide
 * whether a goal can still come from the level's drop settings when the prefab alone holds too few
 * tiles. All of this reads the shared references cached in Awake, so Awake must run before any
 * validation call.
 */
using UnityEngine;

public class LevelValidation : MonoBehaviour 
{
    /// <summary>
    /// Shared references filled in Awake; every check reads goal types, sprites, level goals and
    /// the offboard tile picker through it.
    /// </summary>
    GlobalRefs r;

    void Awake()
    {
        r = Util.GlobalRefs();
    }

    /// <summary>
    /// Public entry point; only warnings and two progress messages are logged, nothing is returned
    /// or thrown on a failed check.
    /// </summary>
    public void ValidateAllGoals()
    {
        Debug.Log("Validating Goals...");

        // Level numbers run from 1 through numLevels inclusive, and lvGoals is indexed by that
        // number, so entry 0 is never visited.
        for(int lvNumber = 1; lvNumber <= r.levelGoals.numLevels; lvNumber++)
        {
            ValidateLevel(r.levelGoals.lvGoals[lvNumber], lvNumber);
        }

        Debug.Log("Goals Validation Complete");
    }

    /// <summary>
    /// Runs every check for one level against the prefab found at Util.LevelPath for that number;
    /// each check logs its own warnings, so one level can produce several.
    /// </summary>
    void ValidateLevel(LevelDataType lvData, int levelNumber)
    {
        GameObject lvPrefab = Resources.Load(Util.LevelPath(levelNumber)) as GameObject;
        
        // An inactive top-level child is only reported; the tile counts below still walk it.
        foreach(Transform subroot in lvPrefab.transform)
        {
            if(!subroot.gameObject.activeSelf)
            {
                Debug.LogWarning(subroot.gameObject.name + " inactive! in " + lvPrefab.name);
            }
        }

        // Whether an OverlayTiles child exists picks exactly one of the two bubble checks: with
        // it, bubble tiles must not outnumber the bubble goal; without it, any bubble goal is
        // reported.
        Transform overlay = lvPrefab.transform.Find("OverlayTiles");
        if(overlay)
            ConfirmNoExtraBubbles(lvPrefab, lvData.goals, levelNumber);

        if(!overlay)
            ConfirmNoBubbleGoals(lvPrefab, lvData.goals, levelNumber);

        // A goal passes as soon as one source can supply it, tried in this order: the offboard
        // tile pool, the level's drop settings, then tiles already in the prefab. The generic
        // warning is logged only when all three fail, and the prefab check may already have logged
        // a more specific one.
        foreach(GoalItemType goalItem in lvData.goals)
        {
            if(r.offboardTilePicker.TilePoolWillDropIfNeeded(goalItem))
            {
                continue;
            }

            if(GoalRandomlyDrops(goalItem.goalType, lvData))
            {
                continue;
            }

            if(EnoughTilesOfGoalTypeInPrefab(lvPrefab, goalItem.goalType, goalItem.numLeft))
            {
                continue;
            }

            Debug.LogWarning("Not Enough Goals of type " + goalItem.goalType.GoalName + " in Level " + levelNumber);
        }

        //check goal type options
        foreach(GoalItemType goalItem in lvData.goals)
        {
            if(goalItem.goalType == r.goalTypes.RainbowStar4)
                ConfirmUncolorsForRainbowStar(lvData.unColors, 4, levelNumber);
            else if(goalItem.goalType == r.goalTypes.RainbowStar5)
                ConfirmUncolorsForRainbowStar(lvData.unColors, 5, levelNumber);
            else if(goalItem.goalType == r.goalTypes.RainbowStar6)
                ConfirmUncolorsForRainbowStar(lvData.unColors, 6, levelNumber);
        }

        ConfirmTileOrder(lvPrefab);

        ConfirmNoEmptyColumns(lvPrefab);

        ConfirmNoUnColorsInPrefab(lvPrefab, lvData);

        ConfirmNoUnassignedOutPortals(lvPrefab);

        ConfirmAllGoalsCollectable(lvData,levelNumber);

        ConfirmNoUnColorGoals(lvData, levelNumber);
    }

    /// <summary>
    /// Looks for tiles in the first child whose sprite name contains the name of a color the level
    /// removes; the match is a substring test, so it also fires on longer names that include the
    /// color name.
    /// </summary>
    void ConfirmNoUnColorsInPrefab(GameObject lvPrefab, LevelDataType lvData)
    {
        if(lvData.unColors == null)
            return;
        // These six named prefabs skip this check entirely.
        if(lvPrefab.name == "Level063" || lvPrefab.name == "Level156" || 
           lvPrefab.name == "Level227" || lvPrefab.name == "Level436" || 
           lvPrefab.name == "Level472" || lvPrefab.name == "Level478")
            return;


        var tileRoot = lvPrefab.transform.GetChild(0);//master tile pool is always first
        foreach(Transform col in tileRoot)
        {
            foreach(Transform gridTile in col)
            {
                var grid = gridTile.GetComponent<SpriteRenderer>();

                foreach(var uncol in lvData.unColors)
                {
                    if(grid && grid.sprite && grid.sprite.name.Contains(uncol.ColorName))
                    {
                        Debug.LogWarning("Prefab: " + lvPrefab.name + " contains Uncolor " + uncol.ColorName);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reports each child column of BasicTiles with no tiles; a prefab without BasicTiles gets one
    /// warning and no column check.
    /// </summary>
    void ConfirmNoEmptyColumns(GameObject prefabGO)
    {
        Transform basicTiles = prefabGO.transform.Find("BasicTiles");
        if(!basicTiles)
        {
            Debug.LogWarning("can't find basic tiles transform in " + prefabGO.name);
            return;
        }

        foreach(Transform col in basicTiles)
        {
            if(col.childCount == 0)
            {
                Debug.LogWarning("Found empty column in " + prefabGO.name);
            }
        }
    }

    /// <summary>
    /// Counts bubble tiles in the whole prefab and compares them with the bubble goal. If several
    /// bubble goals exist the last one's numLeft wins, and with none the limit stays 0, so any
    /// bubble tile warns. Example: 3 bubble tiles against a goal of 2 logs the warning.
    /// </summary>
    void ConfirmNoExtraBubbles(GameObject lvPrefab, GoalItemType[] lvGoals, int levelNumber)
    {
        int tilesInPrefab = TilesOfGoalTypeInPrefabCount(lvPrefab, r.goalTypes.Bubble);

        if(tilesInPrefab == 0)
            return;

        int goalNeeded = 0;
        foreach(GoalItemType goalItem in lvGoals)
        {
            if(goalItem.goalType == r.goalTypes.Bubble)
            {
                goalNeeded = goalItem.numLeft;
            }
        }

        if(tilesInPrefab > goalNeeded)
        {
            Debug.LogWarning("Too many bubbles in level " + levelNumber);
        }
    }

    /// <summary>
    /// Called only when the prefab has no OverlayTiles child; logs once for each bubble goal entry.
    /// </summary>
    void ConfirmNoBubbleGoals(GameObject lvPrefab, GoalItemType[] lvGoals, int levelNumber)
    {
        
        foreach(GoalItemType goalItem in lvGoals)
        {
            if(goalItem.goalType == r.goalTypes.Bubble)
            {
                Debug.LogWarning("Bubble is goal but there's no Overlay Tiles Transform in level " + levelNumber.ToString());
            }
        }
    }

    /// <summary>
    /// Treats the palette as six colors minus the removed ones. Example: two removed colors leave
    /// 4, so a five-leg star (legs 5) warns while a four-leg star passes. A level with no removed
    /// colors is skipped.
    /// </summary>
    void ConfirmUncolorsForRainbowStar(ColorType[] uncolors, int legs, int lvNumber)
    {
        if(uncolors == null)
            return;

        int normalCount = 6 - uncolors.Length;
        if(normalCount < legs)
        {
            Debug.LogWarning("Not enough colors for Rainbow Star on level " + lvNumber);
        }
    }

    /// <summary>
    /// Returns true when the prefab holds enough tiles of the type, or for some types when it holds
    /// the tiles that produce them. Clamshell, Pearl and Bubble pass with at least one producer
    /// tile of the matching type, whatever the needed count.
    /// </summary>
    bool EnoughTilesOfGoalTypeInPrefab(GameObject lvPrefab, GoalType goalType, int neededCount)
    {
        int countInPrefab = TilesOfGoalTypeInPrefabCount(lvPrefab, goalType);

        if(countInPrefab >= neededCount)
            return true;

        // Clamshell with no clam gun falls through to the generic warning at the end, unlike Pearl
        // and Bubble, which log their own message.
        if(goalType == r.goalTypes.Clamshell)
        {
            int clamGunCount = TilesOfGoalTypeInPrefabCount(lvPrefab, r.goalTypes.ClamGun);
            if(clamGunCount > 0)
                return true;
        }
        else if(goalType == r.goalTypes.Pearl)
        {
            int oysterCount = TilesOfGoalTypeInPrefabCount(lvPrefab, r.goalTypes.PearlOyster);
            if(oysterCount > 0)
                return true;
            else
            {
                Debug.LogWarning("Need Oysters to make pearls in " + lvPrefab.name);
                return false;
            }
        }
        else if(goalType == r.goalTypes.Bubble)
        {
            int belugaCount = TilesOfGoalTypeInPrefabCount(lvPrefab, r.goalTypes.Beluga);
            if(belugaCount > 0)
                return true;
            else
            {
                Debug.LogWarning("Need Belugas to make Bubbles in " + lvPrefab.name);
                return false;
            }
        }
        else if(goalType == r.goalTypes.BabyFish)
        {
            // Baby fish supply is estimated from whole groups of four nest tiles, ten per group.
            // Example: 9 nest tiles give 2 groups and 20 expected, so a goal of 25 warns and a
            // goal of 20 passes.
            int nestCount = TilesOfGoalTypeInPrefabCount(lvPrefab, r.goalTypes.Nest);
            int groupsOfFour = nestCount / 4;
            int expectedDropCount = groupsOfFour * 10;
            if(expectedDropCount >= neededCount)
                return true;

            Debug.LogWarning("Not Enough Nests in level " + lvPrefab.name);
            return false;
        }
        else if(goalType == r.goalTypes.BabyFishColorful)
        {
            // Same estimate as the plain nest case, counting colorful nest tiles instead.
            int nestCount = TilesOfGoalTypeInPrefabCount(lvPrefab, r.goalTypes.NestColorful);
            int groupsOfFour = nestCount / 4;
            int expectedDropCount = groupsOfFour * 10;
            if(expectedDropCount >= neededCount)
                return true;

            Debug.LogWarning("Not Enough Colorful Nests in level " + lvPrefab.name);
            return false;
        }

        // Reached for any other goal type whose tile count is short.
        Debug.LogWarning("!EnoughTilesOfGoalTypeInPrefab " + lvPrefab.name + " " +
            goalType.GoalName +  " Needed: " + neededCount + " Counted: " + countInPrefab);
        return false;
    }
    
    /// <summary>
    /// Counts matching tiles across every top-level child of the prefab, overlay and basic tiles
    /// alike, assuming each child holds columns that hold tiles; deeper nesting is not counted.
    /// </summary>
    int TilesOfGoalTypeInPrefabCount(GameObject lvPrefab, GoalType goalType)
    {
        int total = 0;
 
        foreach(Transform subroot in lvPrefab.transform)
        {
            foreach(Transform col in subroot)
            {
                foreach(Transform gridTile in col)
                {
                    if(TileIsGoalType(gridTile.gameObject, goalType))
                        total++;
                }
            }
        }

        return total;
    }

    /// <summary>
    /// A tile without a SpriteRenderer logs a warning and never counts. A tile matches either by
    /// its exact goal type or, for prismatic goals, by any prismatic sprite.
    /// </summary>
    bool TileIsGoalType(GameObject tileGO, GoalType goal)
    {
        var sprRen = tileGO.GetComponent<SpriteRenderer>();
        if(!sprRen)
        {
            Debug.LogWarning("No sprite renderer found.");
            return false;
        }

        if(GoalFromSprite(sprRen.sprite) == goal)
            return true;

        if(SpriteAndGoalArePrismatic(sprRen.sprite, goal))
            return true;

        return false;
    }

    /// <summary>
    /// Every prismatic sprite maps to AnyPrismatic in GoalFromSprite, so this lets one prismatic
    /// tile count toward whichever prismatic goal is being checked.
    /// </summary>
    bool SpriteAndGoalArePrismatic(Sprite testSprite, GoalType testGoal)
    {
        return r.goalTypes.GoalTypeIsPrismatic(testGoal) &&
               GoalFromSprite(testSprite) == r.goalTypes.AnyPrismatic;
    }

    /// <summary>
    /// One-way rule: a sealed bottle drop supplies the bottle message goal, not the other way
    /// round.
    /// </summary>
    bool DropGoalBecomesBottleMessage(GoalType dropGoal, GoalType wantedGoal)
    {
        return (wantedGoal == r.goalTypes.BottleMessage &&
            dropGoal == r.goalTypes.BottleMessageSealed);
    }

    /// <summary>
    /// One-way rule: any of the six single-color clams supplies the ClamColorful goal.
    /// </summary>
    bool ColorfulClamDropsForClamColorful(GoalType dropGoal, GoalType wantedGoal)
    {
        if(wantedGoal == r.goalTypes.ClamColorful)
        {
            if(dropGoal == r.goalTypes.ClamRed ||
                dropGoal == r.goalTypes.ClamOrange ||
                dropGoal == r.goalTypes.ClamYellow ||
                dropGoal == r.goalTypes.ClamGreen ||
                dropGoal == r.goalTypes.ClamBlue ||
                dropGoal == r.goalTypes.ClamPurple)
            {
                return true;
            }
        }

        return false;
    }

    bool GoalsAreBothSandDollar(GoalType goal1, GoalType goal2)
    {
        return r.goalTypes.GoalTypeIsSandDollar(goal1) &&
            r.goalTypes.GoalTypeIsSandDollar(goal2);
    }

    bool GoalsAreBothPrismatic(GoalType goal1, GoalType goal2)
    {
        return r.goalTypes.GoalTypeIsPrismatic(goal1) &&
            r.goalTypes.GoalTypeIsPrismatic(goal2);
    }

    /// <summary>
    /// Looks through three drop sources in turn (random drops, drops tied to column counts, and
    /// per-column overrides) and returns true on the first entry whose goal leads to the wanted
    /// one. Null sources and null override columns are skipped, so a level with none of them
    /// returns false.
    /// </summary>
    bool GoalRandomlyDrops(GoalType goal, LevelDataType lvData)
    {
        if(lvData.randomDrops != null)
        {
            foreach(var g in lvData.randomDrops)
            {
                if(GoalLeadsToGoal(g.goalType, goal))
                    return true;
            }
        }

        if(lvData.dropIfLessThanColumns != null)
        {
            // Only the key of each entry is compared; the value is not read here.
            foreach(var g in lvData.dropIfLessThanColumns)
            {
                if(GoalLeadsToGoal(g.Key, goal))
                    return true;
            }   
        }

        if(lvData.columnOverrides != null)
        {
            foreach(GoalItemType[] column in lvData.columnOverrides)
            {
                if(column != null)
                {
                    foreach(GoalItemType item in column)
                    {
                        if(GoalLeadsToGoal(item.goalType, goal))
                            return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// A source counts when it equals the wanted goal or when one of the four equivalence rules
    /// below links them. The sand dollar and prismatic rules work in both directions; the clam and
    /// bottle rules do not.
    /// </summary>
    bool GoalLeadsToGoal(GoalType source, GoalType wanted)
    {
        if(source == wanted)
            return true;

        if(ColorfulClamDropsForClamColorful(source, wanted))
            return true;

        if(DropGoalBecomesBottleMessage(source, wanted))
            return true;

        if(GoalsAreBothSandDollar(source, wanted))
            return true;

        if(GoalsAreBothPrismatic(source, wanted))
            return true;

        return false;
    }

    /// <summary>
    /// Columns must list tiles from top to bottom: each tile's local y may not exceed the one
    /// before it. Example: ys of 4, 3, then 3.5 fail at 3.5. The check stops at the first failure,
    /// so only one tile per prefab is reported, and a prefab without BasicTiles returns false with
    /// no warning.
    /// </summary>
    bool ConfirmTileOrder(GameObject lvPrefab)
    {
        Transform t = lvPrefab.transform.Find("BasicTiles");
        if(!t)
            return false;

        float lastY = 0;
        foreach(Transform column in t)
        {
            // Each column starts from a ceiling of 5, so a first tile above local y 5 is also
            // reported.
            lastY = 5f; //start back at top for new columns
            foreach(Transform gridT in column)
            {
                if(gridT.transform.localPosition.y > lastY)
                {
                    Debug.LogWarning("Tile Out of order on " + lvPrefab.name);
                    return false;
                }
                lastY = gridT.transform.localPosition.y;
            }
        }

        return true;
    }

    /// <summary>
    /// Walks Portals, then each group under it, and reports the first child named PortalOut whose
    /// sourcePortal is unset. A prefab with no Portals child passes.
    /// </summary>
    bool ConfirmNoUnassignedOutPortals(GameObject lvPrefab)
    {
        Transform portalRoot = lvPrefab.transform.Find("Portals");
        if(portalRoot == null)
            return true;

        Portal outPortal = null;
        foreach(Transform bag in portalRoot)
        {
            foreach(Transform portalTransform in bag)
            {
                if(portalTransform.name == "PortalOut")
                {
                    outPortal = portalTransform.GetComponent<Portal>();
                    if(outPortal.sourcePortal == null)
                    {
                        Debug.LogWarning("found unassigned out portal in " + lvPrefab.name);
                        return false;
                    }
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Reports goals with a positive count whose type appears in the list below; goals with numLeft
    /// of 0 are ignored even for these types.
    /// </summary>
    void ConfirmAllGoalsCollectable(LevelDataType lvData, int levelNumber)
    {
        foreach(GoalItemType goal in lvData.goals)
        {
            if(goal.numLeft > 0)
            {
                if(goal.goalType == r.goalTypes.UrchinSpined ||
                   goal.goalType == r.goalTypes.BottleMessageSealed ||
                   goal.goalType == r.goalTypes.SeaweedMom ||
                   goal.goalType == r.goalTypes.PearlOyster ||
                   goal.goalType == r.goalTypes.Nest ||
                   goal.goalType == r.goalTypes.Portal
                )
                {
                    Debug.LogWarning("NonCollectable GoalType " + 
                        goal.goalType.GoalName + " found in level " + levelNumber
                    );
                }
            }
        }
    }

    /// <summary>
    /// Reports each goal whose goal type's color equals one of the level's removed colors; goals
    /// with no color are skipped, and a color listed twice in unColors logs twice.
    /// </summary>
    void ConfirmNoUnColorGoals(LevelDataType lvData, int levelNumber)
    {

        if(lvData.unColors == null)
            return;

        foreach(GoalItemType goal in lvData.goals)
        {
            foreach(ColorType uncolor in lvData.unColors)
            {
                if(goal.goalType.color != null)
                {
                    if(goal.goalType.color == uncolor)
                    {
                        Debug.LogWarning("found color goal of uncolor type in level " + levelNumber.ToString());
                    }
                }
            }
        }


    }
        
    /// <summary>
    /// Maps a tile sprite to the goal type it counts as, trying comparisons in order and returning
    /// the first match. Wild and empty sprites give null, several visual variants collapse to one
    /// goal type, and an unknown sprite logs a warning and gives null.
    /// </summary>
    public GoalType GoalFromSprite(Sprite sprt)
    {
        if(sprt == r.sprites.Wild) return null;

		//basic colors
        if(sprt == r.sprites.Blue) return r.goalTypes.Blue;
        if(sprt == r.sprites.Green) return r.goalTypes.Green;
        if(sprt == r.sprites.Orange) return r.goalTypes.Orange;
        if(sprt == r.sprites.Purple) return r.goalTypes.Purple;
        if(sprt == r.sprites.Red) return r.goalTypes.Red;
        if(sprt == r.sprites.Yellow) return r.goalTypes.Yellow;

		//none
        if(sprt == r.sprites.EmptySquare) return null;

        //collectables:
        if(sprt == r.sprites.Barnacle) return r.goalTypes.Barnacle;
        // The barnacle counter sprites are all treated as plain Barnacle.
        if(sprt == r.sprites.BarnacleCounter1) return r.goalTypes.Barnacle;
        if(sprt == r.sprites.BarnacleCounter2) return r.goalTypes.Barnacle;
        if(sprt == r.sprites.BarnacleCounter3) return r.goalTypes.Barnacle;
        if(sprt == r.sprites.BarnacleCounter4) return r.goalTypes.Barnacle;
        if(sprt == r.sprites.BarnacleBlue) return r.goalTypes.BarnacleColored;
        if(sprt == r.sprites.BarnacleGreen) return r.goalTypes.BarnacleColored;
        if(sprt == r.sprites.BarnacleOrange) return r.goalTypes.BarnacleColored;
        if(sprt == r.sprites.BarnaclePurple) return r.goalTypes.BarnacleColored;
        if(sprt == r.sprites.BarnacleRed) return r.goalTypes.BarnacleColored;
        if(sprt == r.sprites.BarnacleYellow) return r.goalTypes.BarnacleColored;
        if(sprt == r.sprites.BarnacleRainbow) return r.goalTypes.BarnacleColored;
        if(sprt == r.sprites.Clamshell) return r.goalTypes.Clamshell;
        if(sprt == r.sprites.ClamGun) return r.goalTypes.ClamGun;
        // Placed after the Clamshell and ClamGun tests so those two keep their own types; any
        // other sprite whose name contains Clam becomes ClamColorful. Because of this, the later
        // Clamshell test never matches.
        if (sprt.name.Contains("Clam"))
        {
            return r.goalTypes.ClamColorful;
        }
        if(sprt == r.sprites.Countdown) return r.goalTypes.Countdown;
        if(sprt == r.sprites.CountdownBlue) return r.goalTypes.Countdown;
        if(sprt == r.sprites.CountdownGreen) return r.goalTypes.Countdown;
        if(sprt == r.sprites.CountdownOrange) return r.goalTypes.Countdown;
        if(sprt == r.sprites.CountdownPurple) return r.goalTypes.Countdown;
        if(sprt == r.sprites.CountdownRed) return r.goalTypes.Countdown;
        if(sprt == r.sprites.CountdownYellow) return r.goalTypes.Countdown;
        if(sprt == r.sprites.Clamshell) return r.goalTypes.Clamshell;
        if(sprt == r.sprites.Mermaid1) return r.goalTypes.Mermaid1;
        if(sprt == r.sprites.Mermaid2) return r.goalTypes.Mermaid2;
        if(sprt == r.sprites.Mermaid3) return r.goalTypes.Mermaid3;
        if(sprt == r.sprites.Mermaid4) return r.goalTypes.Mermaid4;
        if(sprt == r.sprites.Mermaid5) return r.goalTypes.Mermaid5;
        if(sprt == r.sprites.Bubble) return r.goalTypes.Bubble;
        if(sprt == r.sprites.Seaweed) return r.goalTypes.Seaweed;
        if(sprt == r.sprites.SeaweedMom) return r.goalTypes.SeaweedMom;
        if(sprt == r.sprites.Trap) return r.goalTypes.Trap;
        if(sprt == r.sprites.Urchin) return r.goalTypes.Urchin;
        // The spined urchin sprite counts as an ordinary Urchin goal.
        if(sprt == r.sprites.UrchinSpined) return r.goalTypes.Urchin;

        //rainbow stars
        if(sprt == r.sprites.RainbowStar4) return r.goalTypes.RainbowStar4;
        if(sprt == r.sprites.RainbowStar5) return r.goalTypes.RainbowStar5;
        if(sprt == r.sprites.RainbowStar6) return r.goalTypes.RainbowStar6;

        if(sprt == r.sprites.SwordfishUpwards) return r.goalTypes.Swordfish;
        if(sprt == r.sprites.SwordfishSideways) return r.goalTypes.Swordfish;
        if(sprt == r.sprites.Puffer) return r.goalTypes.Puffer;
        if(sprt == r.sprites.OctopusBlue) return r.goalTypes.Octopus;
        if(sprt == r.sprites.OctopusGreen) return r.goalTypes.Octopus;
        if(sprt == r.sprites.OctopusOrange) return r.goalTypes.Octopus;
        if(sprt == r.sprites.OctopusPurple) return r.goalTypes.Octopus;
        if(sprt == r.sprites.OctopusRed) return r.goalTypes.Octopus;
        if(sprt == r.sprites.OctopusYellow) return r.goalTypes.Octopus;
        if(sprt == r.sprites.OctopusMulticolor) return r.goalTypes.Octopus;
        if(sprt == r.sprites.RainbowStar4) return r.goalTypes.RainbowStar4;
        if(sprt == r.sprites.RainbowStar5) return r.goalTypes.RainbowStar5;
        if(sprt == r.sprites.Teapot) return r.goalTypes.Teapot;
        if(sprt == r.sprites.TeapotBlue) return r.goalTypes.Teapot;
        if(sprt == r.sprites.TeapotGreen) return r.goalTypes.Teapot;
        if(sprt == r.sprites.TeapotOrange) return r.goalTypes.Teapot;
        if(sprt == r.sprites.TeapotPurple) return r.goalTypes.Teapot;
        if(sprt == r.sprites.TeapotRed) return r.goalTypes.Teapot;
        if(sprt == r.sprites.TeapotYellow) return r.goalTypes.Teapot;

        // All prismatic sprites, wild or colored, return AnyPrismatic; SpriteAndGoalArePrismatic
        // relies on this.
        if(sprt == r.sprites.PrismaticWild) return r.goalTypes.AnyPrismatic;
        if(sprt == r.sprites.PrismaticBlue) return r.goalTypes.AnyPrismatic;
        if(sprt == r.sprites.PrismaticGreen) return r.goalTypes.AnyPrismatic;
        if(sprt == r.sprites.PrismaticOrange) return r.goalTypes.AnyPrismatic;
        if(sprt == r.sprites.PrismaticPurple) return r.goalTypes.AnyPrismatic;
        if(sprt == r.sprites.PrismaticRed) return r.goalTypes.AnyPrismatic;
        if(sprt == r.sprites.PrismaticYellow) return r.goalTypes.AnyPrismatic;

        // Sealed, corked and open bottle sprites all count as BottleMessage.
        if(sprt == r.sprites.BottleMessageSealed) return r.goalTypes.BottleMessage;
        if(sprt == r.sprites.BottleMessageCorked) return r.goalTypes.BottleMessage;
        if(sprt == r.sprites.BottleMessage) return r.goalTypes.BottleMessage;

        if(sprt == r.sprites.NestTopLeft) return r.goalTypes.Nest;
        if(sprt == r.sprites.NestTopRight) return r.goalTypes.Nest;
        if(sprt == r.sprites.NestBotLeft) return r.goalTypes.Nest;
        if(sprt == r.sprites.NestBotRight) return r.goalTypes.Nest;
        // Comes after the four plain nest corners, so only other sprites with Nest in the name
        // become NestColorful; the nest drop estimate in EnoughTilesOfGoalTypeInPrefab counts
        // these.
        if (sprt.name.Contains("Nest"))
        {
            return r.goalTypes.NestColorful;
        }

        if(sprt == r.sprites.SandDollarQuarter) return r.goalTypes.SandDollar;
        if(sprt == r.sprites.SandDollarHalf) return r.goalTypes.SandDollar;
        if(sprt == r.sprites.SandDollarFull) return r.goalTypes.SandDollar;

        // Both portal ends count as Portal, a type ConfirmAllGoalsCollectable rejects as a goal.
        if(sprt == r.sprites.PortalIn) return r.goalTypes.Portal;
        if(sprt == r.sprites.PortalOut) return r.goalTypes.Portal;

        if(sprt == r.sprites.PearlOyster) return r.goalTypes.PearlOyster;
        if(sprt == r.sprites.Beluga1) return r.goalTypes.Beluga;

        if(sprt == r.sprites.Anemone) return r.goalTypes.Anemone;

        Debug.LogWarning("sprite not found: " + sprt.name);
	    return null;
    }
}
