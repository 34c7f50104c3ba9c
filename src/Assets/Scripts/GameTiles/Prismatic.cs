using UnityEngine;

[RequireComponent(typeof(Matchable))]
public class Prismatic : MatchableType {
  private GlobalRefs r;
  private SpriteRenderer sRend, indRend;
  private Colorable colorable;

  [Header("Assign")]
  public ParticleSystem[] pSystems;


  // START ------------------------------------------------------
  void Awake()
  {
    r = Util.GlobalRefs();

    // Children named "sprite" and "IndicatorMesh" must exist; if one is missing, Find returns null
    // and Awake throws.
    sRend = transform.Find( "sprite" ).GetComponent<SpriteRenderer>();
    indRend = transform.Find( "IndicatorMesh" ).GetComponent<SpriteRenderer>();
    // TryChangeColor schedules the recolor on this component by method name.
    colorable = GetComponent<Colorable>();
  }


  void OnEnable()
  {
    // The event is static, so every subscribe here must be undone in OnDisable; otherwise disabled
    // or destroyed tiles would still be called.
    MovesManager.OnPrismaticsChange += TryChangeColor;
  }


  void OnDisable()
  {
    MovesManager.OnPrismaticsChange -= TryChangeColor;
  }



  // ANIMATE ------------------------------------------------------
  void TryChangeColor()
  {
    // ignore ScC UI View matchables and any other offBoard ones
		if( gameObject.tag == "OffBoard" ) return;

    // ignore in end states
    if ( ! r.winLose.LevelIsInPlay() ) return;

    // PLAY EFFECTS
    foreach( ParticleSystem ps in pSystems )
      ps.Play();

    // pause to show off effects, then call method to randomly choose new color
    // this is timed with PrismaticEffects anim with rainbow burst on transitions only
    colorable.Invoke( "SetNewRandomPrismaticColorAndGoalType", 0.25f );
  }



  // COLOR METHODS ------------------------------------------------------
  public override void SetTileName( ColorType color ) {
    // Colors other than these six leave the name as it was.
    if ( color == Colors.Red )
       gameObject.name = "TilePrismaticRed";
    else if ( color == Colors.Orange )
       gameObject.name = "TilePrismaticOrange";
    else if ( color == Colors.Yellow )
       gameObject.name = "TilePrismaticYellow";
    else if ( color == Colors.Green )
       gameObject.name = "TilePrismaticGreen";
    else if ( color == Colors.Blue )
       gameObject.name = "TilePrismaticBlue";
    else if ( color == Colors.Purple )
       gameObject.name = "TilePrismaticPurple";
  }



  /// <summary>
  /// Colors other than these six keep the current sprite, but the indicator tint below is still
  /// applied.
  /// </summary>
  public override void SetNormalSprite( ColorType color ) {
    // main tile sprite
    if ( color == Colors.Red )
      sRend.sprite = r.sprites.PrismaticRed;

    else if ( color == Colors.Orange )
      sRend.sprite = r.sprites.PrismaticOrange;

    else if ( color == Colors.Yellow )
      sRend.sprite = r.sprites.PrismaticYellow;

    else if ( color == Colors.Green )
      sRend.sprite = r.sprites.PrismaticGreen;

    else if ( color == Colors.Blue )
      sRend.sprite = r.sprites.PrismaticBlue;

    else if ( color == Colors.Purple )
      sRend.sprite = r.sprites.PrismaticPurple;


    // while we're at it (don't have to wait for Start since the rc sets this back to null)
    indRend.color = color.mainColor;
  }


}
