/*
 * Shows a points string and replays the FloatUp animation each call.
 */
using TMPro;
using UnityEngine;

public class PointsText : MonoBehaviour
{
  [Header( "Set in inspector" )]
  public TextMeshProUGUI pointsText;
  public Animator animator;



  // USE ------------------------------------------
  public void ShowPoints( string points )
  {
    pointsText.text = points;
    animator.StopPlayback();
    // Normalized time 0 restarts FloatUp even while it is already playing.
    animator.Play( "FloatUp", -1, 0f );
  }
}
