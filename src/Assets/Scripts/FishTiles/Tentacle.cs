/*
 * Grows a tentacle sprite from a small scale out to a target tile, then tells its parent Octopus
 * to affect that tile. It shrinks and destroys itself once its parent is gone. ConfigureTentacle
 * must be called first, after which Update runs the grow phase and then the shrink phase frame by
 * frame.
 */
using UnityEngine;

public class Tentacle : MonoBehaviour {
    public Vector3 fullScale;

    private GameObject targetTile;
    private float t;
    private bool scalingUp;
    private bool scalingDown;
    private Octopus myParent;
    public SpriteRenderer[] sRends;

    Vector3 smallScale = new Vector3(0.5f, 3f, 1f);

    private void Update()
    {
		// A destroyed parent compares equal to null, so this begins shrinking; the !scalingDown
		// guard keeps t from resetting on every later frame.
		if (myParent == null && !scalingDown)
        {
            StartScalingDown();
        }
        if (scalingUp)
        {
            ScaleUp();
        }
        else if (scalingDown)
        {
            ScaleDown();
        }
    }

    public void ConfigureTentacle(Octopus parent, GameObject targetGO, ColorType color)
    {
        // If either argument is missing, no state is set, so the next Update sees a null parent
        // and shrinks the tentacle away.
        if(!parent || !targetGO)
        {
            return;
        }
        myParent = parent;
        targetTile = targetGO;
        transform.localRotation = LayoutUtil.LookAt(transform.position, targetTile.transform.position);
        float dist = Vector2.Distance(transform.position, targetTile.transform.position);
        // The stretch factor is the world distance to the tile divided by LayoutUtil.UnitScale; it
        // becomes the x of fullScale.
        StartScalingUp(dist / LayoutUtil.UnitScale);
        ColorSprites(color);
    }

    void ColorSprites(ColorType color)
    {
        foreach(SpriteRenderer s in sRends)
        {
            s.color = color.mainColor;
        }
    }

    public void StartScalingUp(float scaleFactor)
    {
        t = 0f;
        fullScale = new Vector3(scaleFactor, 4f, 1f);
        scalingUp = true;
    }

    public void StartScalingDown()
    {
        t = 0f;
        scalingUp = false;
        scalingDown = true;
    }

    void ScaleUp()
    {
        transform.localScale = Vector3.Lerp(smallScale, fullScale, Util.SmoothStep(t));
        // A fixed step per frame means each phase lasts six frames (t 0, 0.18, … 0.90, then 1.08
        // ends it), whatever the frame rate.
        t += 0.18f;
        if (t >= 1f)
        {
            // This runs once, when growth completes, before the tentacle waits for its parent to
            // disappear.
            myParent.AffectTile(targetTile);
            scalingUp = false;
        }
    }

    void ScaleDown()
    {
        transform.localScale = Vector3.Lerp(fullScale, smallScale, Util.SmoothStep(t));
        t += 0.18f;
        if (t >= 1f)
        {
            Destroy(this.gameObject);
        }
    }
}
