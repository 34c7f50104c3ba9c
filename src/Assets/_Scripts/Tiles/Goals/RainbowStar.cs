/*
 * Needs one color per overlay, taken from the level's post-start colors. Each collection attempt
 * lights the next missing color with a spin, a sound, a burst and the color sprite. Once every
 * needed color is collected, it plays a white burst and the completion glow.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RainbowStar : MonoBehaviour
{
  private GlobalRefs r;

  [Header("Set in inspector")]
  public ParticleSystem ps;
  public SpriteRenderer[] colorOverlays;

  [Header("Four or Five Star versions")]
  public Sprite colorSprite;
  public Sprite dotsSprite;

  private List<ColorType> collectedColors = new List<ColorType>();
  private List<ColorType> neededColors = new List<ColorType>();
  private ParticleSystem.MainModule psMain;
  private GoalTile goalT;



  // INIT ------------------------------------------------
  void Awake()
  {
    r = Util.GlobalRefs();
    goalT = GetComponent<GoalTile>();
    // A large counter value leaves completion to the color checks here rather than to counting
    // down.
    goalT.counters = 999;

    // set needed colors from current level layout
    List<ColorType> postStartColors = Util.GlobalRefs().matchableMG.PostStartColorsForCurrentLevel();

    // Takes the first colorOverlays.Length post-start colors, one per overlay, so that list must
    // hold at least as many entries as there are overlays.
    for (int i = 0; i < colorOverlays.Length; i++)
      neededColors.Add( postStartColors[ i ] );

    TintTheOverlays();

    // The main module is cached once so each burst can just set its start color.
    psMain = ps.main;
    DeactivateAllColors();
  }



  void TintTheOverlays()
  {
    for ( int i = 0; i < colorOverlays.Length; i++ )
      colorOverlays[ i ].color = neededColors[ i ].glowColor;
  }



  /// <summary>
  /// Collects the first needed color, in list order, that is not yet collected. For example, with
  /// needed [A, B, C] and collected [A], it collects B. After all colors are collected it does
  /// nothing.
  /// </summary>
  public void CollectionAttempted()
  {
    // try to collect anything not already collected, but stop (only one per time)
    foreach ( ColorType neededColor in neededColors )
    {
      if ( ! collectedColors.Contains( neededColor ) )
      {
        TryToCollect( neededColor );
        return;
      }
    }
  }



  public void TryToCollect( ColorType color )
  {
    // Colors that are not needed, or were already collected, are ignored. So collectedColors holds
    // only distinct needed colors, and its count matches neededColors.Count only once.
    if ( ! neededColors.Contains( color ) || collectedColors.Contains( color ) ) return;

    // add new color to be collected
    collectedColors.Add( color );


    // SPIN
    if ( goalT.bumpShaker )
    {
      goalT.bumpShaker.PlaySpinOnceAnimation();
      goalT.bumpShaker.PlayMiniBumpAnimation();
    }

    //  ring sound
    r.audioPlayer.TryPlayUnitySystemSound( r.audioRefs.RainbowStarRotate, 0.5f, 0f, 1.0f, false, 2 );


    // BURST
    PlayColorBurst( color );


    // change star potion to color
    TurnOnColorSprite( color );


    // check if all collected
    CheckForComplete();
  }



  void CheckForComplete()
  {
    if ( collectedColors.Count == neededColors.Count )
    {
      PlayColorBurst( Colors.White );

      // show level complete glow effects in GoalTileAnim script on dummies
      goalT.goalTileAnim.RainbowStarCompleted();
    }
  }



  void TurnOnColorSprite( ColorType color )
  {
    for ( int i = 0; i < colorOverlays.Length; i++  )
    {
      // Overlays use the same indexes as neededColors, so the match points to this color's
      // overlay.
      if ( color == neededColors[ i ] )
      {
        colorOverlays[ i ].sprite = colorSprite;
        break;
      }
    }
  }



  void PlayColorBurst( ColorType color )
  {
    psMain.startColor = color.mainColor;
    ps.Play();
  }


  void DeactivateAllColors()
  {
    foreach( SpriteRenderer sr in colorOverlays )
    {
      sr.sprite = dotsSprite;
    }
  }
}
