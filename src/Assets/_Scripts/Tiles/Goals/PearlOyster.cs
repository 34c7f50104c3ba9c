using UnityEngine;

public class PearlOyster : MonoBehaviour
{
  private GlobalRefs r;
  private Animator animator;



  // START ------------------------------------------------------

  void Awake()
  {
    r = Util.GlobalRefs();
    animator = GetComponent<Animator>();
    animator.enabled = true; // allow controlling of animator in inspector should not be visible in game... somewhere deep in code specific frames are turned off so this undoes it
    GetComponent<GoalTile>().counters = 999;
  }



  // CLICK IN ------------------------------------------------------

  // Matchable interface method
  public void CollectionAttempted( int counters = 0 )
  {
    if ( ! r.goalMG.IsCurrentGoal( r.goalTypes.Pearl ) ) return;

    PlayDispenseAnim();
  }



  void PlayDispenseAnim()
  {
    r.audioPlayer.TryPlayUnitySystemSound( r.audioRefs.OysterDispense, 0.8f, LayoutUtil.PanForWorldPosition( transform.position ), 1f, false, 2 );
    animator.SetTrigger("dispense");
  }



  // ANIM TRIGGERED ------------------------------------------------------
  public void ReleaseAPearl()
  {
    GameObject pearlGO = r.objectsPool.CreateAndSet( r.prefabs.pearl, transform.position, transform.parent.parent );
    GoalTile goalTile = pearlGO.GetComponent<GoalTile>();
    goalTile.SetGoalTypeFromGOName();

    goalTile.CollectNow();
  }


}
