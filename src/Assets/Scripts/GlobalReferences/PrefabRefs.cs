/*
 * Holds prefab references for the game board, its effects, UI and projectiles, and hands them out
 * through lookup methods. Most references are public fields that are assigned in the Unity
 * Inspector and returned as they are. The coloured goal-tile variants (prismatic, barnacle,
 * countdown, teapot, clam, the four nest corners and the baby fish) are kept in private fields
 * that start null. Each of these is loaded from a Resources path the first time it is asked for.
 * Every colour lookup chooses a cache field, lets Validate fill it if it is empty, and then
 * returns it. No call order is needed beyond the component existing.
 */
using UnityEngine;

/// <summary>
/// Nothing in the class assigns the public fields, so a reference left unset in the Inspector comes
/// back as null from getters such as MatchableOfColor or MermaidOfIndex, with no warning.
/// </summary>
public class PrefabRefs : MonoBehaviour {

	[Header("Basic Matchable Tiles")]
	public GameObject tileBlue;
	public GameObject tileGreen;
	public GameObject tileOrange;
	public GameObject tilePurple;
	public GameObject tileRed;
	public GameObject tileYellow;

    [Header("Special Tiles")]
    public GameObject tileUrchin;
    public GameObject tileUrchinSpined;
    public GameObject tileBubble;
    public GameObject tileTrap;
    public GameObject tileSeaweed;
    public GameObject tileSeaweedGrow;
    public GameObject tileSeaweedMom;
    public GameObject tileEmpty;
    public GameObject tilePlaceholder;
    public GameObject tileBottleMessage;
    public GameObject tilePearlOyster;
    public GameObject tileBeluga;
    public GameObject tileAnemone;
    
    [Header("Rainbow Stars")]
	public GameObject tileRainbowStar4;
	public GameObject tileRainbowStar5;
    public GameObject tileRainbowStar6;

    [Header("Mermaids")]
    public GameObject tileMermaid1;
    public GameObject tileMermaid2;
    public GameObject tileMermaid3;
    public GameObject tileMermaid4;
    public GameObject tileMermaid5;

    [Header("SandDollars")]
    public GameObject tileSandDollarQuarter;
    public GameObject tileSandDollarHalf;
    public GameObject tileSandDollarFull;

    [Header("Fish Tiles - Static")]
    public GameObject tilePufferStatic;
    public GameObject tileSwordfishStaticSideways;
    public GameObject tileSwordfishStaticUpwards;
    public GameObject tileSwordfishSidewaysPartial;
    public GameObject tileSwordfishUpwardsPartial;

    [Header("Fish Tiles - Animated")]
    public GameObject tilePuffer;
    public GameObject tileSwordfishSideways;
    public GameObject tileSwordfishUpwards;
    public GameObject tileOctopus;


    [Header("Fishes - Activate")]
	public GameObject narwhalActivate;



	// Extras
	[Header("Infrastructure Prefabs")]
	public GameObject columnStop;
	public GameObject tileBG;

	[Header("Particle FX")]
	public GameObject sparkleShockFX;
	public GameObject collectedFX;
	public GameObject smallSparkleShockFX;
	public GameObject mdLrgSparkleShockFX;
	public GameObject largeSparkleShockFX;
	public GameObject matchablePopFX;
	public GameObject boostPopFX;
	public GameObject starBurstFX;
	public GameObject fishGlowFX;
	public GameObject glowParticles;
    public GameObject bubbleTrailParticles;
    public GameObject glowTrailFX;
	public GameObject rainbowTrailFX;

	[Header("UI")]
	public GameObject pointsText;
	public GameObject progressIndicator;
	public GameObject progressStarIndicator;
	public GameObject goalItemPrefab;
	public GameObject notification;

	/// <summary>
	/// This field has no Header of its own, so in the Inspector it and the fields after it appear
	/// under the UI heading above.
	/// </summary>
	public GameObject fishPiperHudButton;

	public GameObject starfishTourneyHudButton;
	public GameObject animatedImageStar;
	public GameObject animatedImageCoin;
	public GameObject starfishTourneyLeaderRow;

	[Header("Projectiles")]
	public GameObject swimmingFish;
	public GameObject swordfishUp;
	public GameObject swordfishDown;
	public GameObject swordfishRight;
	public GameObject swordfishLeft;
    public GameObject activatedPuffer;
    public GameObject pearl;

	/// <summary>
	/// The portal fields have no Header, so in the Inspector they appear under the Projectiles
	/// heading.
	/// </summary>
	public GameObject portalInSprite;
	public GameObject portalOutSprite;
	public GameObject portalInParticles;
	public GameObject portalOutParticles;


	[Header("Animation")]
	public GameObject tentacle;
    public GameObject mermaidPuppet;

    /// <summary>
    /// These private fields are not serialized, so Unity never fills them from the Inspector. They
    /// start null and are filled by Validate on the first request. The cache then lasts for the
    /// life of this component instance.
    /// </summary>
    GameObject prismBlue;
    GameObject prismGreen;
    GameObject prismOrange;
    GameObject prismPurple;
    GameObject prismRed;
    GameObject prismYellow;
    /// <summary>
    /// This uncoloured barnacle is loaded by TileBarnacle from the bare barnacle path, with no
    /// colour suffix.
    /// </summary>
    GameObject barnacle;
    GameObject barnacleRed;
    GameObject barnacleOrange;
    GameObject barnacleYellow;
    GameObject barnacleGreen;
    GameObject barnacleBlue;
    GameObject barnaclePurple;
    GameObject countdownRed;
    GameObject countdownOrange;
    GameObject countdownYellow;
    GameObject countdownGreen;
    GameObject countdownBlue;
    GameObject countdownPurple;
    GameObject teapotRed;
    GameObject teapotOrange;
    GameObject teapotYellow;
    GameObject teapotGreen;
    GameObject teapotBlue;
    GameObject teapotPurple;
    GameObject clamRed;
    GameObject clamOrange;
    GameObject clamYellow;
    GameObject clamGreen;
    GameObject clamBlue;
    GameObject clamPurple;
    GameObject clamWild;
    /// <summary>
    /// The clamshell and clam gun tiles are public, Inspector-assigned references and are not part
    /// of the lazy Resources cache.
    /// </summary>
    public GameObject tileClamshell;
    public GameObject tileClamGun;

    GameObject nestTLRed;
    GameObject nestTLOrange;
    GameObject nestTLYellow;
    GameObject nestTLGreen;
    GameObject nestTLBlue;
    GameObject nestTLPurple;
    /// <summary>
    /// The four nest-corner references are Inspector-assigned. The coloured corner variants around
    /// them are private and lazily loaded, one set of six per corner.
    /// </summary>
    public GameObject nestTopLeft;
    public GameObject tileNestTopRight;
    GameObject nestTRRed;
    GameObject nestTROrange;
    GameObject nestTRYellow;
    GameObject nestTRGreen;
    GameObject nestTRBlue;
    GameObject nestTRPurple;
    public GameObject tileNestBotLeft;
    GameObject nestBLRed;
    GameObject nestBLOrange;
    GameObject nestBLYellow;
    GameObject nestBLGreen;
    GameObject nestBLBlue;
    GameObject nestBLPurple;
    public GameObject tileNestBotRight;
    GameObject nestBRRed;
    GameObject nestBROrange;
    GameObject nestBRYellow;
    GameObject nestBRGreen;
    GameObject nestBRBlue;
    GameObject nestBRPurple;
    /// <summary>
    /// The babyFish reference is set in the Inspector. Its coloured variants below are loaded on
    /// demand by BabyFishOfColor.
    /// </summary>
    [Header("Baby Clownfish and Pearl are goals that are not tiles")]
    public GameObject babyFish;
    GameObject babyFishRed;
    GameObject babyFishOrange;
    GameObject babyFishYellow;
    GameObject babyFishGreen;
    GameObject babyFishBlue;
    GameObject babyFishPurple;

    /// <summary>
    /// These are base Resources paths, relative to a Resources folder and written without a file
    /// extension. The colour methods append ColorType.ColorName directly, with no separator. For
    /// example, a ColorName of "Red" would turn the prismatic path into
    /// "LevelGoalTiles/TilePrismaticRed", and an asset with exactly that name must exist.
    /// </summary>
    string psm = "LevelGoalTiles/TilePrismatic";
    string barn = "LevelGoalTiles/TileBarnacle";
    string cntdwn = "LevelGoalTiles/TileCountdown";
    string tpt = "LevelGoalTiles/TileTeapot";
    string clm = "LevelGoalTiles/TileClam";
    string nestTL = "LevelGoalTiles/TileNestTopLeft";
    string nestTR = "LevelGoalTiles/TileNestTopRight";
    string nestBL = "LevelGoalTiles/TileNestBotLeft";
    string nestBR = "LevelGoalTiles/TileNestBotRight";
    string baby = "LevelGoalTiles/TileBabyFish";

	/// <summary>
	/// Maps a colour to an Inspector-assigned basic tile, with no Resources loading. The result is
	/// null either when the colour matches none of the six Colors members, which also logs a
	/// warning, or when the matching field was left unset.
	/// </summary>
	public GameObject MatchableOfColor(ColorType color) {
		GameObject g = null;
		if     (color == Colors.Red)    { g = tileRed; }
		else if(color == Colors.Orange) { g = tileOrange; }
		else if(color == Colors.Yellow) { g = tileYellow; }
		else if(color == Colors.Green)  { g = tileGreen; }
		else if(color == Colors.Blue)   { g = tileBlue; }
		else if(color == Colors.Purple) { g = tilePurple; }
		else { Debug.LogWarning("Wrong ColorType"); }

		return g;
	}

    /// <summary>
    /// The index is 1-based: 1 returns tileMermaid1 and 5 returns tileMermaid5. The values 0,
    /// negative numbers and 6 or higher return null without logging, unlike the colour lookups.
    /// </summary>
    public GameObject MermaidOfIndex(int index) {
        GameObject g = null;
        switch (index) {

            case 1:
                g = tileMermaid1;
                break;

            case 2:
                g = tileMermaid2;
                break;

            case 3:
                g = tileMermaid3;
                break;

            case 4:
                g = tileMermaid4;
                break;

            case 5:
                g = tileMermaid5;
                break;
            // An out-of-range index quietly yields null, so callers must check the result
            // themselves.
            default:
                g = null;
                break;
        }

        return g;

    }


    /// <summary>
    /// This method sets the pattern that every XOfColor method below follows. Trace Colors.Red: on
    /// the first call prismRed is null, so Validate loads the prismatic base path plus ColorName
    /// and stores it in prismRed. The next call finds prismRed set and skips the load. If the asset
    /// is missing, the field stays null and every later call tries the load again.
    /// </summary>
    public GameObject PrismaticOfColor(ColorType color){
        if (color == Colors.Red) {
            Validate(ref prismRed, psm + color.ColorName);
            return prismRed;
        } else if (color == Colors.Orange) {
            Validate(ref prismOrange, psm + color.ColorName);
            return prismOrange;
        } else if (color == Colors.Yellow) {
            Validate(ref prismYellow, psm + color.ColorName);
            return prismYellow;
        } else if (color == Colors.Green) {
            Validate(ref prismGreen, psm + color.ColorName);
            return prismGreen;
        } else if (color == Colors.Blue) {
            Validate(ref prismBlue, psm + color.ColorName);
            return prismBlue;
        } else if (color == Colors.Purple) {
            Validate(ref prismPurple, psm + color.ColorName);
            return prismPurple;
        } else { Debug.LogWarning("Wrong ColorType"); }
        return null;
    }
    /// <summary>
    /// Uses the same base path as BarnacleOfColor but adds no colour suffix, so it loads a separate
    /// asset into its own cache field.
    /// </summary>
    public GameObject TileBarnacle() {
        Validate(ref barnacle, barn);
        return barnacle;
    }
    /// <summary>
    /// Each colour has its own cache field, so the coloured barnacles never share or overwrite the
    /// plain barnacle loaded by TileBarnacle.
    /// </summary>
    public GameObject BarnacleOfColor(ColorType color){
        if (color == Colors.Red) {
            Validate(ref barnacleRed, barn + color.ColorName);
            return barnacleRed;
        } else if (color == Colors.Orange) {
            Validate(ref barnacleOrange, barn + color.ColorName);
            return barnacleOrange;
        } else if (color == Colors.Yellow) {
            Validate(ref barnacleYellow, barn + color.ColorName);
            return barnacleYellow;
        } else if (color == Colors.Green) {
            Validate(ref barnacleGreen, barn + color.ColorName);
            return barnacleGreen;
        } else if (color == Colors.Blue) {
            Validate(ref barnacleBlue, barn + color.ColorName);
            return barnacleBlue;
        } else if (color == Colors.Purple) {
            Validate(ref barnaclePurple, barn + color.ColorName);
            return barnaclePurple;
        } else { Debug.LogWarning("Wrong ColorType"); }
        return null;
    }
    /// <summary>
    /// Works exactly like PrismaticOfColor, using the countdown base path and the countdown cache
    /// fields.
    /// </summary>
    public GameObject CountdownOfColor(ColorType color){
        if (color == Colors.Red) {
            Validate(ref countdownRed, cntdwn + color.ColorName);
            return countdownRed;
        } else if (color == Colors.Orange) {
            Validate(ref countdownOrange, cntdwn + color.ColorName);
            return countdownOrange;
        } else if (color == Colors.Yellow) {
            Validate(ref countdownYellow, cntdwn + color.ColorName);
            return countdownYellow;
        } else if (color == Colors.Green) {
            Validate(ref countdownGreen, cntdwn + color.ColorName);
            return countdownGreen;
        } else if (color == Colors.Blue) {
            Validate(ref countdownBlue, cntdwn + color.ColorName);
            return countdownBlue;
        } else if (color == Colors.Purple) {
            Validate(ref countdownPurple, cntdwn + color.ColorName);
            return countdownPurple;
        } else { Debug.LogWarning("Wrong ColorType"); }
        return null;
    }
    /// <summary>
    /// Works like PrismaticOfColor with the teapot path. The method returns whatever reference is
    /// cached, so all callers share the same prefab asset.
    /// </summary>
    public GameObject TeapotOfColor(ColorType color){
        if (color == Colors.Red) {
            Validate(ref teapotRed, tpt + color.ColorName);
            return teapotRed;
        } else if (color == Colors.Orange) {
            Validate(ref teapotOrange, tpt + color.ColorName);
            return teapotOrange;
        } else if (color == Colors.Yellow) {
            Validate(ref teapotYellow, tpt + color.ColorName);
            return teapotYellow;
        } else if (color == Colors.Green) {
            Validate(ref teapotGreen, tpt + color.ColorName);
            return teapotGreen;
        } else if (color == Colors.Blue) {
            Validate(ref teapotBlue, tpt + color.ColorName);
            return teapotBlue;
        } else if (color == Colors.Purple) {
            Validate(ref teapotPurple, tpt + color.ColorName);
            return teapotPurple;
        } else { Debug.LogWarning("Wrong ColorType"); }
        return null;
    }
    /// <summary>
    /// Covers only the six matchable colours. The clamWild field is never reached from here,
    /// because every other colour falls through to the warning branch.
    /// </summary>
    public GameObject ClamOfColor(ColorType color){
        if (color == Colors.Red) {
            Validate(ref clamRed, clm + color.ColorName);
            return clamRed;
        } else if (color == Colors.Orange) {
            Validate(ref clamOrange, clm + color.ColorName);
            return clamOrange;
        } else if (color == Colors.Yellow) {
            Validate(ref clamYellow, clm + color.ColorName);
            return clamYellow;
        } else if (color == Colors.Green) {
            Validate(ref clamGreen, clm + color.ColorName);
            return clamGreen;
        } else if (color == Colors.Blue) {
            Validate(ref clamBlue, clm + color.ColorName);
            return clamBlue;
        } else if (color == Colors.Purple) {
            Validate(ref clamPurple, clm + color.ColorName);
            return clamPurple;
        } else { Debug.LogWarning("Wrong ColorType"); }
        return null;
    }
    /// <summary>
    /// Each nest corner has its own base path and its own six cache fields. The same colour
    /// therefore gives a different prefab for each corner, and a load for one corner never fills
    /// another corner's cache.
    /// </summary>
    public GameObject TopLeftNestOfColor(ColorType color) {
        if (color == Colors.Red) {
            Validate(ref nestTLRed, nestTL + color.ColorName);
            return nestTLRed;
        } else if (color == Colors.Orange) {
            Validate(ref nestTLOrange, nestTL + color.ColorName);
            return nestTLOrange;
        } else if (color == Colors.Yellow) {
            Validate(ref nestTLYellow, nestTL + color.ColorName);
            return nestTLYellow;
        } else if (color == Colors.Green) {
            Validate(ref nestTLGreen, nestTL + color.ColorName);
            return nestTLGreen;
        } else if (color == Colors.Blue) {
            Validate(ref nestTLBlue, nestTL + color.ColorName);
            return nestTLBlue;
        } else if (color == Colors.Purple) {
            Validate(ref nestTLPurple, nestTL + color.ColorName);
            return nestTLPurple;
        } else { Debug.LogWarning("Wrong ColorType"); }
        return null;
    }
    /// <summary>
    /// Top-right counterpart of TopLeftNestOfColor, using the nestTR path and the nestTR cache
    /// fields.
    /// </summary>
    public GameObject TopRightNestOfColor(ColorType color) {
        if (color == Colors.Red) {
            Validate(ref nestTRRed, nestTR + color.ColorName);
            return nestTRRed;
        } else if (color == Colors.Orange) {
            Validate(ref nestTROrange, nestTR + color.ColorName);
            return nestTROrange;
        } else if (color == Colors.Yellow) {
            Validate(ref nestTRYellow, nestTR + color.ColorName);
            return nestTRYellow;
        } else if (color == Colors.Green) {
            Validate(ref nestTRGreen, nestTR + color.ColorName);
            return nestTRGreen;
        } else if (color == Colors.Blue) {
            Validate(ref nestTRBlue, nestTR + color.ColorName);
            return nestTRBlue;
        } else if (color == Colors.Purple) {
            Validate(ref nestTRPurple, nestTR + color.ColorName);
            return nestTRPurple;
        } else { Debug.LogWarning("Wrong ColorType"); }
        return null;
    }
    /// <summary>
    /// Bottom-left counterpart, using the nestBL path and the nestBL cache fields.
    /// </summary>
    public GameObject BotLeftNestOfColor(ColorType color) {
        if (color == Colors.Red) {
            Validate(ref nestBLRed, nestBL + color.ColorName);
            return nestBLRed;
        } else if (color == Colors.Orange) {
            Validate(ref nestBLOrange, nestBL + color.ColorName);
            return nestBLOrange;
        } else if (color == Colors.Yellow) {
            Validate(ref nestBLYellow, nestBL + color.ColorName);
            return nestBLYellow;
        } else if (color == Colors.Green) {
            Validate(ref nestBLGreen, nestBL + color.ColorName);
            return nestBLGreen;
        } else if (color == Colors.Blue) {
            Validate(ref nestBLBlue, nestBL + color.ColorName);
            return nestBLBlue;
        } else if (color == Colors.Purple) {
            Validate(ref nestBLPurple, nestBL + color.ColorName);
            return nestBLPurple;
        } else { Debug.LogWarning("Wrong ColorType"); }
        return null;
    }
    /// <summary>
    /// Bottom-right counterpart, using the nestBR path and the nestBR cache fields.
    /// </summary>
    public GameObject BotRightNestOfColor(ColorType color) {
        if (color == Colors.Red) {
            Validate(ref nestBRRed, nestBR + color.ColorName);
            return nestBRRed;
        } else if (color == Colors.Orange) {
            Validate(ref nestBROrange, nestBR + color.ColorName);
            return nestBROrange;
        } else if (color == Colors.Yellow) {
            Validate(ref nestBRYellow, nestBR + color.ColorName);
            return nestBRYellow;
        } else if (color == Colors.Green) {
            Validate(ref nestBRGreen, nestBR + color.ColorName);
            return nestBRGreen;
        } else if (color == Colors.Blue) {
            Validate(ref nestBRBlue, nestBR + color.ColorName);
            return nestBRBlue;
        } else if (color == Colors.Purple) {
            Validate(ref nestBRPurple, nestBR + color.ColorName);
            return nestBRPurple;
        } else { Debug.LogWarning("Wrong ColorType"); }
        return null;
    }
    /// <summary>
    /// Loads coloured baby fish prefabs from the baby path. These are separate assets from the
    /// Inspector-assigned babyFish field, which this method never reads.
    /// </summary>
    public GameObject BabyFishOfColor(ColorType color){
        if (color == Colors.Red) {
            Validate(ref babyFishRed, baby + color.ColorName);
            return babyFishRed;
        } else if (color == Colors.Orange) {
            Validate(ref babyFishOrange, baby + color.ColorName);
            return babyFishOrange;
        } else if (color == Colors.Yellow) {
            Validate(ref babyFishYellow, baby + color.ColorName);
            return babyFishYellow;
        } else if (color == Colors.Green) {
            Validate(ref babyFishGreen, baby + color.ColorName);
            return babyFishGreen;
        } else if (color == Colors.Blue) {
            Validate(ref babyFishBlue, baby + color.ColorName);
            return babyFishBlue;
        } else if (color == Colors.Purple) {
            Validate(ref babyFishPurple, baby + color.ColorName);
            return babyFishPurple;
        } else { Debug.LogWarning("Wrong ColorType"); }
        return null;
    }
    /// <summary>
    /// Taking the field by ref lets one helper fill whichever cache field the caller passes in. The
    /// check uses UnityEngine.Object's implicit bool conversion, which is false for null and also
    /// for an object Unity has destroyed, so a destroyed reference is loaded again rather than
    /// returned. An already-valid field is left untouched, which is what makes each load happen
    /// only once.
    /// </summary>
    private void Validate(ref GameObject prefab, string location){
        if(!prefab){
            prefab = LoadGO(location);
        }
    }
    /// <summary>
    /// Resources.Load returns a plain Object. The 'as' cast turns a missing asset, or an asset that
    /// is not a GameObject, into null instead of throwing, and that null leaves the cache empty so
    /// a later call retries.
    /// </summary>
    private GameObject LoadGO(string location){
        return Resources.Load(location) as GameObject;
    }
}
