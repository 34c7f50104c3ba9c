/*
 * Slides a UI panel between hidePos and showPos by moving a 0..1 progress value t each frame and
 * easing it with Util.SmoothStep. Show and Hide only set direction flags. Update then advances t,
 * taking 0.5 s to move in and about 0.33 s to move out. SetPanelPos clamps t, which ends the
 * motion, and sends MovedOut once the panel is fully hidden.
 */
using UnityEngine;

public class TrayAnimation : MonoBehaviour {
    public Vector3 showPos;
    public Vector3 hidePos;
    public Vector3 iphoneXshowPos;

    bool movingIn;
    bool movingOut;
    RectTransform rectT;

    float t;

    private void Awake()
    {
        if(Camera.main.aspect == 0.473684211f)
        {
            if (iphoneXshowPos != Vector3.zero)
            {
                showPos = iphoneXshowPos;
            }
        }

        // t starts at 0, so the panel begins at hidePos.
        SetPanelPos();
    }

    void SetRefs()
    {
        if(!rectT)
        {
            rectT = GetComponent<RectTransform>();
        }
    }

    private void Update()
    {
        if (movingIn)
        {
            t += Time.deltaTime * 2f;
        }
        else if (movingOut)
        {
            t -= Time.deltaTime * 3f;
        }
        else
        {
            return;
        }
        SetPanelPos();
    }

    void SetPanelPos()
    {
        SetRefs();
        // Clamping runs before the Lerp so the panel never overshoots either end.
        CheckForDoneMoving();
        rectT.anchoredPosition = Vector3.Lerp(hidePos, showPos, Util.SmoothStep(t));
    }

    public bool IsInShowPos()
    {
        SetRefs();
        return rectT.anchoredPosition == (Vector2)showPos;
    }

    void CheckForDoneMoving()
    {
        if(t < 0f)
        {
            t = 0f;
            movingOut = false;
            // The message goes to every component on this GameObject, and none is required to
            // handle it.
            SendMessage("MovedOut", SendMessageOptions.DontRequireReceiver);
        }
        if(t > 1f)
        {
            t = 1f;
            movingIn = false;
        }
    }

    public void Show()
    {
        if(movingIn)
        {
            return;
        }
        if(IsInShowPos())
        {
            return;
        }
        SetRefs();
        gameObject.SetActive(true);
        t = 0f;
        movingIn = true;
        movingOut = false;
    }

    public void Hide()
    {
        if (gameObject.activeInHierarchy)
        {
            movingIn = false;
            movingOut = true;
        }
        else
        {
            t = 0f;
            SetPanelPos();
            gameObject.SetActive(false);
        }
    }
}
