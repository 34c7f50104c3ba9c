/*
 * Shows a score as floating text taken from the object pool, placed at a world position nudged
 * 0.25 units along -z and parented here.
 */
using UnityEngine;

public class PointsDisplay : MonoBehaviour
{
    GlobalRefs r;

    void Awake()
    {
        r = Util.GlobalRefs();
    }

    public void ShowPointsAt(int score, Vector3 pos)
    {
        GameObject go = r.objectsPool.CreateAndSet(r.prefabs.pointsText, pos + Vector3.back * 0.25f, this.transform);

        PointsText pointsText = go.GetComponent<PointsText>();

        pointsText.ShowPoints(score.ToString());
    }
}
