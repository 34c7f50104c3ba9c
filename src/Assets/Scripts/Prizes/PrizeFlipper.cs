/*
 * Keeps a prize body upright with corrective torque and plays a plink on impact.
 */
using UnityEngine;

public class PrizeFlipper : MonoBehaviour
{
    GlobalRefs r;

    Rigidbody2D rb;

    void Awake()
    {
        r = Util.GlobalRefs();

        rb = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        // Maps the angle to -180..180 and pushes against it: a z of 350 becomes -10, which gives a
        // torque of +15 × mass back toward zero.
        float correctiveZRotation = transform.localEulerAngles.z;
        if (correctiveZRotation > 180)
        {
            correctiveZRotation -= 360;
        }

        rb.AddTorque(rb.mass * correctiveZRotation * -1.5f);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        float velVolume = Util.VelocityToVolumeFactor(collision.relativeVelocity, 6f);
        r.audioPlayer.TryPlayLowLatencySound(r.audioRefs.Plink1, velVolume, 0f, Util.RandomPitch());
    }
}
