/*
 * Scales an activated puffer as a phase state machine driven from Update: phase 1 grows from unit
 * scale to a size-dependent target, phase 2 holds, phase 3 hides the object and later hands
 * cleanup to the Projectile on the same object. Phase 0 is idle until StartAnimation sets phase 1.
 */
using UnityEngine;

[RequireComponent(typeof(BlastWaver))]
public class PufferAnim : MonoBehaviour
{
	private float t;
	private int animPhase;
	private int size;
	public Vector3 largeScale = Vector3.one;
	private Projectile projectile;
  private BlastWaver blastWaver;



  void Awake()
	{
		projectile = GetComponent<Projectile>();
    blastWaver = GetComponent<BlastWaver>();
	}



	void Update()
	{
    if ( animPhase == 1 )
      ScaleUp();

    else if ( animPhase == 2 )
      StayPuft();

		else if( animPhase >= 3 )
      Finish();
	}



	void Finish()
	{
		animPhase = 0;
		// Destruction now done from within projectile.OnBecameInvisible to save time
		// Need lag so SFX plays in full despite turning off sprite
		gameObject.SetActive( false );
		Invoke( "SelfDestruct", 0.35f );
	}



	void SelfDestruct()
	{
		projectile.Destruct();
	}



	public void StartAnimation( int units )
	{
		size = units;

		transform.localScale = Vector3.one;

		// Only sizes 3 and 7 are handled; any other size keeps the previous largeScale.
		if ( size == 3 )
			largeScale = Vector3.one * 2.75f;

		else if ( size == 7 )
			largeScale = Vector3.one * 6.6f;

    animPhase = 1;
	}



  void ScaleUp()
  {
    // t rises by 10 per second here, so the grow phase lasts about 0.1 s. The blast wave is
    // requested on every frame after t passes 0.85.
    transform.localScale = Vector3.Lerp( Vector3.one, largeScale, Util.SmoothStep( t ) );
    t += 10.0f * Time.deltaTime;

    if ( t > 0.85f )
      blastWaver.TryPlayBlastWaveEffect( size );

    if ( t >= 1.0f )
    {
      transform.localScale = largeScale;
      GotoNextPhase();
    }
	}



  void StayPuft()
  {
    // Holding at 5 per second keeps the full size for about 0.2 s.
    t += 5.0f * Time.deltaTime;

    if ( t >= 1.0f )
      GotoNextPhase();
  }



  void GotoNextPhase()
  {
    animPhase++;
    t = 0.0f;
  }

}
