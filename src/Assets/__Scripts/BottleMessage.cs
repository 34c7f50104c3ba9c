/*
 * Shows a message bottle's state from its counter value and answers each collection attempt with a
 * bump, a sound and a sprite update.
 */
using UnityEngine;


public class BottleMessage : MonoBehaviour
{
  GlobalRefs r;
  SpriteRenderer spriteRend;
  BumpShakeAnimation bumpShaker;

  void Awake() {
    r = Util.GlobalRefs();
    spriteRend = transform.Find("sprite").GetComponent<SpriteRenderer>();
    bumpShaker = GetComponent<BumpShakeAnimation>();
  }

  public void SetSprite(int counters) {
    // Awake is called directly so the cached references exist even if SetSprite runs before Unity
    // calls Awake.
    Awake();
    switch (counters) {
      case 0: spriteRend.sprite = r.sprites.BottleMessage; break;
      case 1: spriteRend.sprite = r.sprites.BottleMessageCorked; break;
      case 2: spriteRend.sprite = r.sprites.BottleMessageSealed; break;
      default: spriteRend.sprite = r.sprites.BottleMessage; break;
    }
  }

  public void CollectionAttempted(int counters) {

    // The bump plays only for counters 0 and 1.
    if (counters < 2) {
      bumpShaker.PlayBumpAnimation(r.prefabs.smallSparkleShockFX);
    }

    float pan = LayoutUtil.PanForWorldPosition(transform.position);

    AudioClip clip = r.audioRefs.BottleMessageSqueek;
    float volume = 0.8f;

    // At zero counters the pop plays at full volume; otherwise the squeak plays at 0.8.
    if (counters == 0) {
      clip = r.audioRefs.BottleMessagePop;
      volume = 1f;
    }

    r.audioPlayer.TryPlayUnitySystemSound(clip, volume, pan, 1);
    
    SetSprite(counters);
  }


  public void Collected() {
    
  }



}
