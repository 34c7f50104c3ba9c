/*
 * Instantiates board tiles from prefabs, mostly by turning a placeholder sprite, matched by
 * reference against GlobalRefs' sprites, into the tile it stands for. CreateTile tries the colored
 * families first, then wild sprites that take a random level color, then sprites that also set
 * counters, then single-prefab sprites; any other sprite gives a warning and null. Every creation
 * goes through CreateGO. The OnLoaded subscription lets countdown tiles tell a level being built
 * from tiles dropped in later.
 */
using UnityEngine;

public class TileCreator : MonoBehaviour {
    /// <summary>
    /// Set in Awake from Util.GlobalRefs; every creation method reads prefabs, sprites or managers
    /// through it, so none works before Awake.
    /// </summary>
    private GlobalRefs r;
    /// <summary>
    /// While this differs from levelLoader.currentLevelGO, including while it is still null before
    /// the first OnLoaded, CreateCountdown treats new countdowns as part of a loading level.
    /// </summary>
    private GameObject loadedLevelGO;   // the level whose loading has finished: tiles created after it are drops

    void Awake() {
        r = Util.GlobalRefs();
    }
    void OnEnable() {
        // Unsubscribed in OnDisable, so the static event never calls a disabled or destroyed
        // creator; a load that finishes while disabled leaves loadedLevelGO on the older level.
        LevelLoader.OnLoaded += LevelLoaded;
    }
    void OnDisable() {
        LevelLoader.OnLoaded -= LevelLoaded;
    }
    private void LevelLoaded() {
        loadedLevelGO = r.levelLoader.currentLevelGO;
    }

    public GameObject CreateGO(GameObject prefab, Transform parent, Vector3 pos, int siblingIndex = -1) {
        // worldPositionStays is false, so the prefab's local transform is kept under the parent;
        // the world position is then overwritten with pos.
        GameObject go = Instantiate(prefab, parent, false);
        // Instantiate appends "(Clone)" to the name; this makes the instance's name equal the
        // prefab's.
        go.name = prefab.name;      // tiles are told apart by name
        go.transform.position = pos;
        // The default -1 leaves the tile last, where Instantiate put it; a non-negative index
        // moves it into that slot and shifts later siblings on.
        if (siblingIndex >= 0) { go.transform.SetSiblingIndex(siblingIndex); }
        return go;
    }
    public Matchable CreateBasicTile(Transform parent, Vector3 pos, ColorType colorType) {
        return CreateGO(r.prefabs.MatchableOfColor(colorType), parent, pos).GetComponent<Matchable>();
    }
    // a placeholder's sprite (a level prefab's cell, a goal's icon) makes its tile
    public GameObject CreateTile(Vector3 pos, Sprite sprite, Transform parent) {
        SpriteRefs s = r.sprites;
        PrefabRefs p = r.prefabs;

        // colored tiles: the sprite's color picks the prefab
        foreach (ColorType color in Colors.SixColors) {
            // All eleven tests for one color run before the next color, and the first match
            // returns. Example: a blue clam sprite fails every test in the passes before Blue,
            // then in the Blue pass matches ClamSpriteOfColor(Blue) and yields ClamOfColor(Blue).
            // Unmatched sprites fall through to the checks below.
            if (sprite == BasicSpriteOfColor(color)) { return CreateBasicTile(parent, pos, color).gameObject; }
            if (sprite == s.PrismaticOfColor(color)) { return CreateGO(p.PrismaticOfColor(color), parent, pos); }
            if (sprite == s.CountdownOfColor(color)) { return CreateCountdown(parent, pos, color); }
            if (sprite == s.BarnacleOfColor(color)) { return CreateGO(p.BarnacleOfColor(color), parent, pos); }
            if (sprite == ClamSpriteOfColor(color)) { return CreateGO(p.ClamOfColor(color), parent, pos); }
            if (sprite == TeapotSpriteOfColor(color)) { return CreateGO(p.TeapotOfColor(color), parent, pos); }
            if (sprite == s.OctopusOfColor(color)) { return CreateOctopus(parent, pos, color); }
            // Indices 0 to 3 below must follow the corner order of NestSpritesOfColor, or a corner
            // sprite gets another corner's prefab.
            Sprite[] nests = NestSpritesOfColor(color);
            if (sprite == nests[0]) { return CreateGO(p.TopLeftNestOfColor(color), parent, pos); }
            if (sprite == nests[1]) { return CreateGO(p.TopRightNestOfColor(color), parent, pos); }
            if (sprite == nests[2]) { return CreateGO(p.BotLeftNestOfColor(color), parent, pos); }
            if (sprite == nests[3]) { return CreateGO(p.BotRightNestOfColor(color), parent, pos); }
        }

        // wild sprites: a random color of the level
        if (sprite == s.Wild) { return CreateBasicTile(parent, pos, RandomLevelColor()).gameObject; }
        // Unlike the other wild sprites, this asks the matchable manager for a prismatic color of
        // the level, not RandomLevelColor's matchable color.
        if (sprite == s.PrismaticWild) { return CreateGO(p.PrismaticOfColor(r.matchableMG.RandomPrismaticColorForCurrentLevel()), parent, pos); }
        if (sprite == s.Countdown) { return CreateCountdown(parent, pos, RandomLevelColor()); }
        if (sprite == s.BarnacleRainbow) { return CreateGO(p.BarnacleOfColor(RandomLevelColor()), parent, pos); }
        if (sprite == s.ClamWild) { return CreateGO(p.ClamOfColor(RandomLevelColor()), parent, pos); }
        if (sprite == s.Teapot) { return CreateGO(p.TeapotOfColor(RandomLevelColor()), parent, pos); }
        if (sprite == s.OctopusMulticolor) { return CreateOctopus(parent, pos, RandomLevelColor()); }

        // one prefab, several sprites: the sprite sets the counters
        if (sprite == s.Barnacle) { return CreateBarnacle(parent, pos, 0); }
        // The plain barnacle sprite gives 0 counters and each counter sprite its own count; all of
        // them share one barnacle prefab.
        if (sprite == s.BarnacleCounter1) { return CreateBarnacle(parent, pos, 1); }
        if (sprite == s.BarnacleCounter2) { return CreateBarnacle(parent, pos, 2); }
        if (sprite == s.BarnacleCounter3) { return CreateBarnacle(parent, pos, 3); }
        if (sprite == s.BarnacleCounter4) { return CreateBarnacle(parent, pos, 4); }
        if (sprite == s.BottleMessage) { return CreateBottleMessage(parent, pos, 1); }
        // The plain and corked bottle sprites both give 1 counter, so they produce the same tile.
        if (sprite == s.BottleMessageCorked) { return CreateBottleMessage(parent, pos, 1); }
        if (sprite == s.BottleMessageSealed) { return CreateBottleMessage(parent, pos, 2); }

        // one prefab, one sprite
        GameObject prefab = null;
        // At most one branch sets prefab; a sprite that no check in the method matches logs a
        // warning and returns null, creating nothing.
        if (sprite == s.EmptySquare) { prefab = p.tileEmpty; }
        else if (sprite == s.Mermaid1) { prefab = p.tileMermaid1; }
        else if (sprite == s.Mermaid2) { prefab = p.tileMermaid2; }
        else if (sprite == s.Mermaid3) { prefab = p.tileMermaid3; }
        else if (sprite == s.Mermaid4) { prefab = p.tileMermaid4; }
        else if (sprite == s.Mermaid5) { prefab = p.tileMermaid5; }
        else if (sprite == s.Clamshell) { prefab = p.tileClamshell; }
        else if (sprite == s.ClamGun) { prefab = p.tileClamGun; }
        else if (sprite == s.Urchin) { prefab = p.tileUrchin; }
        else if (sprite == s.UrchinSpined) { prefab = p.tileUrchinSpined; }
        else if (sprite == s.Bubble) { prefab = p.tileBubble; }
        else if (sprite == s.Trap) { prefab = p.tileTrap; }
        else if (sprite == s.Seaweed) { prefab = p.tileSeaweed; }
        else if (sprite == s.SeaweedMom) { prefab = p.tileSeaweedMom; }
        else if (sprite == s.RainbowStar4) { prefab = p.tileRainbowStar4; }
        else if (sprite == s.RainbowStar5) { prefab = p.tileRainbowStar5; }
        else if (sprite == s.RainbowStar6) { prefab = p.tileRainbowStar6; }
        else if (sprite == s.SandDollarQuarter) { prefab = p.tileSandDollarQuarter; }
        else if (sprite == s.SandDollarHalf) { prefab = p.tileSandDollarHalf; }
        else if (sprite == s.SandDollarFull) { prefab = p.tileSandDollarFull; }
        else if (sprite == s.NestTopLeft) { prefab = p.nestTopLeft; }
        else if (sprite == s.NestTopRight) { prefab = p.tileNestTopRight; }
        else if (sprite == s.NestBotLeft) { prefab = p.tileNestBotLeft; }
        else if (sprite == s.NestBotRight) { prefab = p.tileNestBotRight; }
        else if (sprite == s.PearlOyster) { prefab = p.tilePearlOyster; }
        else if (sprite == s.Beluga1) { prefab = p.tileBeluga; }
        else if (sprite == s.Anemone) { prefab = p.tileAnemone; }
        else if (sprite == s.Puffer) { prefab = p.tilePuffer; }
        else if (sprite == s.SwordfishSideways) { prefab = p.tileSwordfishSideways; }
        else if (sprite == s.SwordfishUpwards) { prefab = p.tileSwordfishUpwards; }
        else { Debug.LogWarning("No tile for sprite " + sprite); return null; }

        return CreateGO(prefab, parent, pos);
    }
    private ColorType RandomLevelColor() {
        return r.matchableMG.RandomMatchableColorForCurrentLevel();
    }
    /// <summary>
    /// Purple is the fallback, so any ColorType outside the first five also gets the purple sprite;
    /// the clam, teapot and nest lookups do the same.
    /// </summary>
    private Sprite BasicSpriteOfColor(ColorType color) {
        SpriteRefs s = r.sprites;
        if (color == Colors.Red) { return s.Red; }
        if (color == Colors.Orange) { return s.Orange; }
        if (color == Colors.Yellow) { return s.Yellow; }
        if (color == Colors.Green) { return s.Green; }
        if (color == Colors.Blue) { return s.Blue; }
        return s.Purple;
    }
    private Sprite ClamSpriteOfColor(ColorType color) {
        SpriteRefs s = r.sprites;
        if (color == Colors.Red) { return s.ClamRed; }
        if (color == Colors.Orange) { return s.ClamOrange; }
        if (color == Colors.Yellow) { return s.ClamYellow; }
        if (color == Colors.Green) { return s.ClamGreen; }
        if (color == Colors.Blue) { return s.ClamBlue; }
        return s.ClamPurple;
    }
    private Sprite TeapotSpriteOfColor(ColorType color) {
        SpriteRefs s = r.sprites;
        if (color == Colors.Red) { return s.TeapotRed; }
        if (color == Colors.Orange) { return s.TeapotOrange; }
        if (color == Colors.Yellow) { return s.TeapotYellow; }
        if (color == Colors.Green) { return s.TeapotGreen; }
        if (color == Colors.Blue) { return s.TeapotBlue; }
        return s.TeapotPurple;
    }
    // top left, top right, bottom left, bottom right
    private Sprite[] NestSpritesOfColor(ColorType color) {
        SpriteRefs s = r.sprites;
        if (color == Colors.Red) { return new Sprite[] { s.NestTopLeftRed, s.NestTopRightRed, s.NestBotLeftRed, s.NestBotRightRed }; }
        if (color == Colors.Orange) { return new Sprite[] { s.NestTopLeftOrange, s.NestTopRightOrange, s.NestBotLeftOrange, s.NestBotRightOrange }; }
        if (color == Colors.Yellow) { return new Sprite[] { s.NestTopLeftYellow, s.NestTopRightYellow, s.NestBotLeftYellow, s.NestBotRightYellow }; }
        if (color == Colors.Green) { return new Sprite[] { s.NestTopLeftGreen, s.NestTopRightGreen, s.NestBotLeftGreen, s.NestBotRightGreen }; }
        if (color == Colors.Blue) { return new Sprite[] { s.NestTopLeftBlue, s.NestTopRightBlue, s.NestBotLeftBlue, s.NestBotRightBlue }; }
        return new Sprite[] { s.NestTopLeftPurple, s.NestTopRightPurple, s.NestBotLeftPurple, s.NestBotRightPurple };
    }
    private GameObject CreateOctopus(Transform parent, Vector3 pos, ColorType color) {
        // One octopus prefab serves every color, which is set after instantiation, unlike clams
        // and teapots, which have a prefab per color.
        GameObject go = CreateGO(r.prefabs.tileOctopus, parent, pos);
        go.GetComponent<Octopus>().SetNewOctopusColor(color);
        return go;
    }
    private GameObject CreateCountdown(Transform parent, Vector3 pos, ColorType color) {
        GameObject go = CreateGO(r.prefabs.CountdownOfColor(color), parent, pos);
        LevelDataType levelData = r.levelLoader.CurrentLevelGoals();
        // Example: a countdown cell of the level prefab is built before OnLoaded stores this
        // level, so the two differ and it gets countdownLoadCount; a countdown created after that
        // gets countdownDropCount.
        bool levelLoading = r.levelLoader.currentLevelGO != loadedLevelGO;
        go.GetComponent<Countdownable>().SetCount(levelLoading ? levelData.countdownLoadCount : levelData.countdownDropCount);
        return go;
    }
    private GameObject CreateBarnacle(Transform parent, Vector3 pos, int counters) {
        GameObject go = CreateGO(r.prefabs.TileBarnacle(), parent, pos);
        go.GetComponent<GoalTile>().counters = counters;
        go.GetComponent<CounterableBarnacle>().SetCounters(counters);
        return go;
    }
    // a bottle takes counters + 1 matches: corked 2, sealed 3
    private GameObject CreateBottleMessage(Transform parent, Vector3 pos, int counters) {
        GameObject go = CreateGO(r.prefabs.tileBottleMessage, parent, pos);
        go.GetComponent<GoalTile>().counters = counters;
        go.GetComponent<BottleMessage>().SetSprite(counters);
        return go;
    }
    public SandDollar CreateSandDollar(Transform parent, Vector3 pos, SandDollar.Size size, int siblingIndex) {
        // Any size other than Quarter or Half gets the full prefab; siblingIndex places the new
        // dollar in that slot.
        GameObject prefab = r.prefabs.tileSandDollarFull;
        if (size == SandDollar.Size.Quarter) { prefab = r.prefabs.tileSandDollarQuarter; }
        else if (size == SandDollar.Size.Half) { prefab = r.prefabs.tileSandDollarHalf; }
        return CreateGO(prefab, parent, pos, siblingIndex).GetComponent<SandDollar>();
    }
    // the portal placeholders of a level prefab get their sprite and particles
    public void ConvertPortalPlaceholder(Transform portalT) {
        // Any name containing "PortalIn" makes an in-portal; every other name gives the out sprite
        // and particles.
        bool portalIn = portalT.name.Contains("PortalIn");
        CreateGO(portalIn ? r.prefabs.portalInSprite : r.prefabs.portalOutSprite, portalT, portalT.position);
        CreateGO(portalIn ? r.prefabs.portalInParticles : r.prefabs.portalOutParticles, portalT, portalT.position);
        // Hiding the placeholder's own SpriteRenderer leaves only the child sprite visible;
        // portalT must carry a SpriteRenderer.
        portalT.GetComponent<SpriteRenderer>().enabled = false;
    }
    // a placeholder (teapot's gift) becomes its real tile in the same place
    public void ReplaceTileWithPrefab(Transform tileT, Sprite sprite) {
        int siblingIndex = tileT.GetSiblingIndex();
        GameObject newGO = CreateTile(tileT.position, sprite, tileT.parent);
        // CreateTile appends the new tile last; moving it to the old index pushes the old tile on.
        // Example: old tile at 2 of 5, new tile appended at 5, moved to 2, old tile now at 3.
        newGO.transform.SetSiblingIndex(siblingIndex);
        // Destroy takes effect only at the end of the frame, so the old tile is first moved to the
        // grandparent; otherwise it would stay among the parent's children for the rest of this
        // frame.
        tileT.SetParent(tileT.parent.parent);
        Destroy(tileT.gameObject);
    }
    // a collected teapot leaves a placeholder of a random unlocked tile, which turns real after the move
    public void SwapInRandomPlaceholderTile(Transform tileT) {
        // The placeholder takes tileT's sibling index, so it sits just before tileT, which shifts
        // one place on; tileT itself is not removed here.
        GameObject placeholderGO = CreateGO(r.prefabs.tilePlaceholder, tileT.parent, tileT.position, tileT.GetSiblingIndex());
        // ReplaceTileWithPrefab turns such a sprite into a tile through CreateTile, which returns
        // null for a sprite it does not map.
        placeholderGO.GetComponent<PlaceholderSpawner>().sr.sprite = TileUtil.SemiRandomUnlockedTileSpriteForTeapot();
    }
}
