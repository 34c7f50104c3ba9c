/*
 * Runs a vertical drag-and-snap camera for the level map by setting its Rigidbody2D position.
 * While the pointer is held, its movement is turned into world space and moves the camera within
 * the current MapBackground's MinY and MaxY. On release the camera picks the snap point of the
 * area it sits in and eases toward it each frame. While locked, or while the dark screen is up,
 * dragging is ignored and only the easing runs. Awake sets the field of view and z depth from the
 * aspect ratio, and a separate short shake animation steps the local position through decaying
 * keyframes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class MapCamera : MonoBehaviour
{
    private float normalDrag = 2f;
    public float CameraYOffset = 5f;
    private float vertZ = -15f;
    private float horizZ = -21f;
    private float spaceBetweenAreas = 20f;
    private GlobalRefs r;
    private Camera cam;
    private Rigidbody2D rb;
    private Vector3 dragStart;
    private Vector3 camPanStartPos;
    private Vector3 dragDepth;
    private bool locked;
    private MapBackground currentMapBG;
    private float zPosition;
    private Canvas levelCanvas;

    List<Vector3> shkOffset;
    List<float> shkSpeeds;
    private float targetSnapPos;
    int shkPhase;
    float t;
    Vector3 startPos;

    private void Awake() {
        SetRefs();

        shkSpeeds = new List<float> { 22f, 12f, 12f, 12f, 12f };

        // The depth added to screen mouse positions so ScreenToWorldPoint projects them onto a
        // plane at this distance, which comes from the background's z times 1.5 minus the camera's
        // z.
        float mapDistance = (r.mainMapBG.transform.position.z*1.5f) - transform.position.z;
        dragDepth = Vector3.forward * mapDistance;

        SetFOVforAspectRatio();

        SetCurrentMapBG(r.mainMapBG);
    }

    private List<float> AreaSnapPositions()//The snap positions are not aligned exactly on the milestones, but instead are center between milestones. This gives 5 snap positions because there is one extra areas at the bottom of the map that needs a label, but shouldn't be considered in the snap positions.
    {
        List<float> snapPos = new List<float>();
        // Runs AreasCount() + 1 times, in steps of spaceBetweenAreas. For example, 3 areas give
        // snap points 0, 20, 40 and 60.
        for (int i = 0; i <= r.areaLabelsMG.AreasCount(); i++)
        {
            snapPos.Add(spaceBetweenAreas * i);
        }
        return snapPos;
    }

    private void SetRefs()
    {
        // Guarded by !r so it runs once, and it lets the public methods that call it run before
        // Awake has.
        if (!r)
        {
            r = Util.GlobalRefs();
            cam = GetComponent<Camera>();
            rb = GetComponent<Rigidbody2D>();
            levelCanvas = transform.Find("Levels").Find("LevelCanvas").GetComponent<Canvas>();
        }
    }

    void Start()
    {
        TryUpdateMapBG();
        TryJumpToPlayerArea();
    }

    public void SnapToCurrentAreaPos()
    {
        targetSnapPos = CurrentAreaSnapPosition();
    }

    public void TryJumpToPlayerArea()
    {
        SetRefs();
        SnapToPlayerArea();
        if (locked)
        {
            Debug.LogWarning("can't jump: locked");
            return;
        }
        // The target is set even when locked. Only the instant jump is skipped, and Update then
        // eases the locked camera to that target.
        rb.position = new Vector3(0, targetSnapPos, zPosition);
    }

    public void SnapToPlayerArea()
    {
        // PlayerArea is 1-based, hence the - 1. A highest scored level below LevelsPerArea gives
        // area 1 and snap position 0.
        targetSnapPos = AreaSnapPositions()[PlayerArea() - 1];
    }

    private int PlayerArea()
    {
        return r.score.HighestScoredLevel() / AreaLabelsManager.LevelsPerArea + 1;
    }

    public void SetFOVforAspectRatio()
    {
        SetRefs();
        float fovVertWidth = 5.6f;
        // Portrait (aspect below 1) divides the field of view by the aspect and uses z -15, while
        // landscape uses 5.98 and z -21. CameraYOffset is then 5 or 7, and the canvas plane
        // distance is 15 or 21.
        if (cam.aspect >= .75f)
        {
            fovVertWidth = 5.8f;
        }

        if (cam.aspect < 1f) {
            cam.fieldOfView = fovVertWidth/cam.aspect;
            zPosition = vertZ;
        } else {
            cam.fieldOfView = 5.98f/cam.aspect;
            zPosition = horizZ;
        }
        if (levelCanvas)
        {
            levelCanvas.planeDistance = -zPosition;
        }
        else
        {
            Debug.Log("didn't find levelCanvas");
        }
        CameraYOffset = zPosition / -3f;

        transform.position = new Vector3(transform.position.x, transform.position.y, zPosition);
    }

    public void SetCurrentMapBG(MapBackground mapBG) {
        currentMapBG = mapBG;
        // Jumps the camera straight to the new background's CameraYPos.
        rb.position = new Vector2(rb.position.x, currentMapBG.CameraYPos);
        TryUpdateMapBG();
    }

    public void Lock() {
        // Lock freezes all motion. Unlock keeps only X frozen so the camera moves vertically.
        rb.constraints = RigidbodyConstraints2D.FreezeAll;
        locked = true;
    }

    public void Unlock() {
        rb.constraints = RigidbodyConstraints2D.FreezePositionX;
        locked = false;
    }

    private void Update()
    {
        if (shkPhase != 0)
        {
            ShakeLerp();
        }
        // The background is told about camera moves only while the rigidbody is awake.
        if (rb.IsAwake())
        {
            TryUpdateMapBG();
        }
        // Locked or dimmed: no drag input is read, but easing toward the target continues.
        if (locked || r.uiDarkScreen.IsEnabled())
        {
            if (!AtTargetSnapPosition())
            {
                MoveToTargetSnapPosition();
            }
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            // Records the press point, with the drag depth added, and the camera position that
            // SetDragPosition measures from.
            dragStart = Input.mousePosition + dragDepth;
            camPanStartPos = transform.position;
            rb.drag = normalDrag;
        } 
        else if (Input.GetKey(KeyCode.Mouse0))
        {
            SetDragPosition();
        } 
        else if ( Input.GetMouseButtonUp(0) && !PointerIsOverALabel())
        {
            // A release over an area label skips re-snapping, so the label's own selection is not
            // overridden.
            SnapToCurrentAreaPos();
        } else if (!AtTargetSnapPosition())
        {
            MoveToTargetSnapPosition();
        }
    }

    private bool PointerIsOverALabel()// when not dragging, if the mouse is over a label, skip snapping
    {
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            return false;
        }
        return EventSystem.current.currentSelectedGameObject.name.Contains("AreaLabel");
    }

    private int CamCurrentAreaSnapPos()
    {
        // The cast applies to y + 10 before the integer division. y = 29 gives 39 / 20 + 1 = 2,
        // snap 20, while y = 30 gives 40 / 20 + 1 = 3, snap 40. So snap points change 10 units
        // past each multiple of 20.
        return (int)(transform.position.y + 10) / (int)spaceBetweenAreas + 1;
    }

    private void SetDragPosition()
    {
        Vector3 origin = cam.ScreenToWorldPoint(dragStart);
        Vector3 newmouse = cam.ScreenToWorldPoint(Input.mousePosition + dragDepth);
        // Camera y moves opposite to the pointer, so the map follows the finger. The result is
        // clamped to the background's range.
        Vector3 offset = origin - newmouse;
        float newPos = camPanStartPos.y + offset.y;
        newPos = Mathf.Clamp(newPos, currentMapBG.MinY, currentMapBG.MaxY);
        rb.position = new Vector2(rb.position.x, newPos);
    }

    private void MoveToTargetSnapPosition()
    {
        MoveToSnapPosition(targetSnapPos);
    }

    public void MoveToSnapPosition(float snapPos)
    {
        // Covers 8% of the remaining distance per frame. From y 0 toward 20 the first step lands
        // at 1.6.
        float snapped = Mathf.Lerp(transform.position.y, snapPos, 0.08f);
        rb.position = new Vector3(0, snapped, zPosition); 
    }

    private float CurrentAreaSnapPosition()
    {
        return AreaSnapPositions()[CamCurrentAreaSnapPos() - 1];
    }

    private bool AtTargetSnapPosition()
    {
        return transform.position.y == targetSnapPos;
    }

    private void TryUpdateMapBG()// Also gets backround at top or bottem end
    {
        if (currentMapBG)
        {
            // Example: with z -15, CameraYOffset is 5, so the background receives y - 10.
            currentMapBG.CameraMoved(rb.position.y - (CameraYOffset * 2));
        }
    }

    private void FixedUpdate() {
        // Re-clamps after physics steps, since momentum from the drag setting can carry the camera
        // past the limits.
        if (rb.position.y < currentMapBG.MinY) {
            rb.position = new Vector2(rb.position.x, currentMapBG.MinY);
        }
        else if (rb.position.y > currentMapBG.MaxY) {
            rb.position = new Vector2(rb.position.x, currentMapBG.MaxY);
        }        
    }

    public void PlayCameraShakeAnim(Vector2 impactDir)
    {
        // Ignored while a shake is already running.
        if (shkPhase != 0)
            return;

        // Start position is in local space, so we need to add to it accordingly
        impactDir *= 0.045f;
        // Offsets alternate direction and shrink, from -0.25 to 0.2 to -0.12 to 0.06 times the
        // scaled impact, then return to zero. That gives five segments, matching the five
        // shkSpeeds entries.
        shkOffset = new List<Vector3> {
            new Vector3(0f, 0f, 0f),
            new Vector3(impactDir.x * -0.25f, impactDir.y * -0.25f, 0f),
            new Vector3(impactDir.x * 0.2f, impactDir.y * 0.2f, 0f),
            new Vector3(impactDir.x * -0.12f, impactDir.y * -0.12f, 0f),
            new Vector3(impactDir.x * 0.06f, impactDir.y * 0.06f, 0f),
            new Vector3(0f, 0f, 0f)
        };

        startPos = transform.localPosition;
        t = 0f;
        shkPhase = 1;
    }

    void ShakeLerp()
    {
        // Phase n eases from offset n - 1 to offset n. t grows at shkSpeeds[n - 1] per second, so
        // the first segment takes about 1/22 s and the rest about 1/12 s each.
        transform.localPosition = Vector3.Lerp(startPos + shkOffset[shkPhase - 1], 
                                               startPos + shkOffset[shkPhase], 
                                               Util.SmoothStep(t));

        t += shkSpeeds[shkPhase - 1] * Time.deltaTime;
        if (t >= 1f)
        {
            // After the last segment (phase 5 with six offsets) the phase resets to 0, which stops
            // Update calling ShakeLerp.
            if (shkPhase >= shkOffset.Count - 1)
            {
                shkPhase = 0; // Reset everything back to 0
            }
            else
            {
                shkPhase++;
            }
            t = 0f;
        }
    }
}
