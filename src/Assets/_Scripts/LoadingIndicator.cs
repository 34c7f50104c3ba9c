/*
 * Shows and hides a spinning loading overlay, fading a shared dark screen with it and turning it a
 * fixed step each frame.
 */
using UnityEngine;

public class LoadingIndicator : MonoBehaviour
{
    private GlobalRefs r;

    /// <summary>
    /// Euler degrees applied once per frame and not scaled by frame time, so (0, 0, 5) turns 5
    /// degrees per frame.
    /// </summary>
    public Vector3 continuousRotation;
    private Quaternion currentRotation = Quaternion.identity;
    private float currentZRot;

    private void SetRefs()
    {
        if (!r)
        {
            r = Util.GlobalRefs();
        }
    }

    public void Show()
    {
        SetRefs();
        // Last sibling draws above the other children of its parent.
        transform.SetAsLastSibling();
        r.spriteDarkScreen.FadeIn(gameObject);
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        r.spriteDarkScreen.FadeOut(gameObject);
        gameObject.SetActive(false);

    }

    private void Update()
    {
        UpdateTransformations();
    }

    private void UpdateTransformations()
    {
        currentRotation = Quaternion.Euler(continuousRotation) * currentRotation;
        transform.localRotation = currentRotation;
    }
}
