/*
 * Holds a tile's ColorType and keeps the tile's name, sprite, goal type and glow colors in step
 * with it. On Awake the color is read from the object name. Matchable tiles showing the wild or
 * countdown sprite then get a random color for the level. Recoloring goes through
 * SetNewMatchableColorAndGoalType, which renames and resprites the match type, re-derives the goal
 * type from that name, and stores the color last.
 */
using UnityEngine;

public class Colorable : MonoBehaviour {

  private GoalTile goalTile;
  private SpriteRenderer sRend;

  public ColorType color { get; private set; }

  private void Awake() {
    GetReferences();
    TrySetColorFromName();

    if (goalTile.matchable) {
      CheckForWildcard();
    }
  }

  private void GetReferences() {
    if (!goalTile) {
      goalTile = GetComponent<GoalTile>();

      if (!sRend) {
        sRend = transform.GetChild(0).GetComponent<SpriteRenderer>();
      }
    }
  }

  public void SetNewRandomPrismaticColorAndGoalType() {
    //not if we're already limited to four colors
    if ((goalTile.r.levelLoader.CurrentLevelGoals().unColors != null) && (goalTile.r.levelLoader.CurrentLevelGoals().unColors.Length > 4)) {
      return;
    }

    ColorType oldColor = color;
    ColorType newColor = oldColor;
    // This rerolls until the color differs from the current one. It needs the level's prismatic
    // set to offer at least one other color, or the loop does not end.
    while (newColor == oldColor) {
      newColor = goalTile.r.matchableMG.RandomPrismaticColorForCurrentLevel();
    }

    SetNewMatchableColorAndGoalType(newColor);
  }

  public void SetRandomColorAndGoalType() {
    ColorType newColor = goalTile.r.matchableMG.RandomMatchableColorForCurrentLevel();
    SetNewMatchableColorAndGoalType(newColor);
  }

  public void CheckForWildcard() {
    GetReferences();
    if (sRend.sprite == goalTile.r.sprites.Wild || sRend.sprite == goalTile.r.sprites.Countdown) {
      SetRandomColorAndGoalType();
    }
  }

  public void TrySetColorFromName() {
    GetReferences();
    ColorType newColor = null;

    // Names are checked in this order, so a name holding two color words takes the first one
    // listed; "RedBlue" becomes Red. A name with no color word leaves the color null, and Octopus
    // names do so without a warning.
    if (name.Contains("Red")) {
      newColor = Colors.Red;
    }
    else if (name.Contains("Orange")) {
      newColor = Colors.Orange;
    }
    else if (name.Contains("Yellow")) {
      newColor = Colors.Yellow;
    }
    else if (name.Contains("Green")) {
      newColor = Colors.Green;
    }
    else if (name.Contains("Blue")) {
      newColor = Colors.Blue;
    }
    else if (name.Contains("Purple")) {
      newColor = Colors.Purple;
    }
    else if (!name.Contains("Octopus")) {
      Debug.LogWarning("Color undefined: " + name);
    }

    SetNewColor(newColor);
  }

  public void SetNewMatchableColorAndGoalType(ColorType newColor) {
    // don't forget to remove reference to glow, since this color will change
    if (goalTile.glowable) {
      // Glow drops to normal brightness before recoloring, so no brightened state stays tied to
      // the old color.
      goalTile.glowable.NormalBrightness();
    }

    // set new color
    GetReferences();
    if (!goalTile.matchable) {
      // Non-matchable tiles are forced to Grey and skip the rename and resprite below.
      newColor = Colors.Grey;
      Debug.LogWarning("Trying to set color on non-matchable bubble");
    }

    if (goalTile.matchable && goalTile.matchable.matchType) {
      goalTile.matchable.matchType.SetTileName(newColor);
      goalTile.matchable.matchType.SetNormalSprite(newColor);
    }
    var goalType = GetComponent<GoalTile>();
    // This must run after SetTileName, because the goal type is read back from the name that was
    // just changed.
    goalType.SetGoalTypeFromGOName();

    SetNewColor(newColor);
  }

  public void SetNewColor(ColorType newColor) {
    color = newColor;
    // Glowable defaults are refreshed after the color is stored, so they pick up the new value.
    // Tiles without a Glowable just keep the color.
    TryUpdateGlowableColors();
  }

  private void TryUpdateGlowableColors() {
    var glowable = GetComponent<Glowable>();

    if (!glowable) {
      return;
    }
    else {
      glowable.SetDefaultColors();
    }
  }
}
