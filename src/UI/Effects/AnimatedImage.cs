/*
 * Moves an object along a chain of waypoints, one leg per phase, easing position and scale between
 * consecutive points at a speed set per leg, and plays an optional sound as each leg starts. On
 * reaching the last point it sends an optional message to a destination object, detaches any child
 * particle system, and destroys itself. The lists are indexed by phase: speeds and eases per leg,
 * scales per waypoint.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class AnimatedImage : MonoBehaviour {
    private GlobalRefs r;
    private List<Transform> waypoints;
    private List<Vector3> scales;
    private List<float> speeds;
    private List<Util.Ease> eases;
    private List<AudioClip> audioClips;
    private GameObject destinationGO;
    private string destinationMessage;
    
    private AudioSource myAudioSource;
    
    /// <summary>
    /// Index of the current leg, which runs from waypoint phase to phase+1. t is progress along it
    /// from 0 to 1, and tEase is t after easing.
    /// </summary>
    private int phase = 0;
    private float t = 0.0f;
    private float tEase = 0.0f;

    public void Setup(List<Transform> points, List<Vector3> newScales, List<float> newSpeeds, List<Util.Ease> newEases, List<AudioClip> newAudioClips, GameObject destination = null, string message = "", float newParticlesAmount = 0f, Color? newParticlesColor = null) {
        waypoints = points;
        scales = newScales;
        speeds = newSpeeds;
        eases = newEases;
        audioClips = newAudioClips;
        destinationGO = destination;
        destinationMessage = message;
        
        // Starts at the first scale, so scales needs at least one entry.
        transform.localScale = scales[0];
        gameObject.SetActive(true);

        r = Util.GlobalRefs();

        myAudioSource = GetComponent<AudioSource>();
        if (!myAudioSource) {
            myAudioSource = gameObject.AddComponent<AudioSource>();
            myAudioSource.loop = false;
            myAudioSource.rolloffMode = AudioRolloffMode.Linear;
        }

        if (audioClips.Count > phase) {
            TryPlayMoveSound(audioClips[phase]);
        }
    }

    /// <summary>
    /// Nothing moves until Setup supplies waypoints.
    /// </summary>
    void Update() {
        if (waypoints != null) {
            CheckForReachedNextWaypoint();
            TryMoveTowardsNextWaypoint();
        }
    }

    void CheckForReachedNextWaypoint() {
        // t can overshoot 1 by one frame's step; the overshoot is dropped rather than carried into
        // the next leg.
        if (t >= 1.0f) {
            t = 0.0f;
            phase++;
            if (audioClips.Count > phase && phase < waypoints.Count) {
                TryPlayMoveSound(audioClips[phase]);
            }
            CheckForReachedLastWaypoint();
        }
    }
    
    private void TryPlayMoveSound(AudioClip clip) {
        if (clip == null) {
            return;
        }
        if (r.audioMute.SoundMuted) {
            return;
        }
        if (myAudioSource) {
            myAudioSource.Stop();
            myAudioSource.volume = .4f;
            myAudioSource.clip = clip;
            myAudioSource.Play();
        }
    }

    void CheckForReachedLastWaypoint() {
        // With three waypoints there are two legs, so reaching phase 2 ends the path.
        if (phase >= waypoints.Count-1) {
            ReachedLastWaypoint();
        }
    }

    void ReachedLastWaypoint() {
        if (destinationGO && destinationMessage.Length > 0) {
            destinationGO.SendMessage(destinationMessage,SendMessageOptions.DontRequireReceiver);
        }

        TryRemoveParticleSystem();
        
        if (myAudioSource) {
            myAudioSource.Stop();
        }

        gameObject.SetActive(false);
        Destroy(gameObject);
    }

    void TryMoveTowardsNextWaypoint() {
        // A missing speed, ease, next waypoint or next scale for this leg stops movement without
        // finishing, leaving the object in place.
        if (phase > speeds.Count-1) {
            return;
        }
        if (phase > eases.Count-1) {
            return;
        }
        if (phase+1 > waypoints.Count-1) {
            Debug.Log("phase > waypoints count");
            return;
        }
        if (phase+1 > scales.Count-1) {
            Debug.Log("phase > scales count");
            return;
        }

        // A destroyed start waypoint ends the animation early, with the same message and cleanup
        // as a normal finish.
        if (waypoints[phase] == null) {
            ReachedLastWaypoint();
            return;
        }

        // Example: speed 2 at 60 frames per second adds about 0.033 per frame, so the leg takes
        // about half a second.
        t += Time.smoothDeltaTime * speeds[phase];
        tEase = Util.EaseForType(t, eases[phase]);
        transform.position = Vector3.Lerp(waypoints[phase].position, waypoints[phase + 1].position, tEase);
        transform.localScale = Vector3.Lerp(scales[phase], scales[phase + 1], tEase);
    }

    private void TryRemoveParticleSystem() {
        if (transform.childCount > 0) {
            Transform pt = transform.GetChild(0);
            ParticleSystem ps = pt.GetComponent<ParticleSystem>();
            if (ps) {
                pt.SetParent(transform.parent);

                SelfDestruct sd = pt.gameObject.AddComponent<SelfDestruct>();
                sd.inTime = 2;
            }
        }
    }
}
