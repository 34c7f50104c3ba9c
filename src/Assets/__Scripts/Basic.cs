/*
 * Gives a basic matchable tile a per-color name and sprite. Awake caches the shared references and
 * the two child renderers, and each override then compares the given ColorType against the six
 * Colors values in turn.
 */
using UnityEngine;


[RequireComponent(typeof(Matchable))]
public class Basic : MatchableType {

  GlobalRefs r;
  SpriteRenderer sRend, indRend;


  void Awake() {
    r = Util.GlobalRefs();
    sRend = transform.Find("sprite").GetComponent<SpriteRenderer>();
    indRend = transform.Find("IndicatorMesh").GetComponent<SpriteRenderer>();
  }

  /// <summary>
  /// A color that matches none of the six values leaves the current object name unchanged.
  /// </summary>
  public override void SetTileName(ColorType color) {
    if (color == Colors.Red) {
      gameObject.name = "TileBasicRed";
    }
    else if (color == Colors.Orange) {
      gameObject.name = "TileBasicOrange";
    }
    else if (color == Colors.Yellow) {
      gameObject.name = "TileBasicYellow";
    }
    else if (color == Colors.Green) {
      gameObject.name = "TileBasicGreen";
    }
    else if (color == Colors.Blue) {
      gameObject.name = "TileBasicBlue";
    }
    else if (color == Colors.Purple) {
      gameObject.name = "TileBasicPurple";
    }
  }

  public override void SetNormalSprite(ColorType color) {
    if (color == Colors.Red) {
      sRend.sprite = r.sprites.Red;
    }
    else if (color == Colors.Orange) {
      sRend.sprite = r.sprites.Orange;
    }
    else if (color == Colors.Yellow) {
      sRend.sprite = r.sprites.Yellow;
    }
    else if (color == Colors.Green) {
      sRend.sprite = r.sprites.Green;
    }
    else if (color == Colors.Blue) {
      sRend.sprite = r.sprites.Blue;
    }
    else if (color == Colors.Purple) {
      sRend.sprite = r.sprites.Purple;
    }

    // The indicator is tinted with the color's mainColor even when no sprite branch matched.
    indRend.color = color.mainColor;
  }


}
