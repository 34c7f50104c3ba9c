/*
 * Streams the level map's background images. Each SpriteRenderer loads a sprite from the Resources
 * folder's Images path, named after its object, while the camera is within yDistBetweenTiles of it
 * vertically, and unloads it once the camera moves farther away. Awake also computes MinY and
 * MaxY: the camera heights at which the top or bottom of the screen meets the edges of the
 * background, shifted by the map camera's offset.
 */
using UnityEngine;

public class MapBackground : MonoBehaviour {
    GlobalRefs r;
    // only show tiles sprites on screen
    [Header("sprite names must be the same as mapTileXX object names.")]
	public SpriteRenderer[] spriteRends;
    float yDelta;
    /// <summary>
    /// This is the load radius. A renderer whose centre is less than this far above or below the
    /// camera keeps its sprite.
    /// </summary>
    float yDistBetweenTiles = 28f;


    void Awake(){
        r = Util.GlobalRefs();
        SetMinMaxY(transform);
    }
    
    public float MinY { get; private set; }
    public float MaxY { get; private set; }
    public float CameraYPos {get;set;}
    public void CameraMoved(float camYPos)
    {
        for (int i = 0; i < spriteRends.Length; i++)
        {
            yDelta = Mathf.Abs(camYPos - spriteRends[i].transform.position.y);
            // if this map of tile should be loaded
            if (yDelta < yDistBetweenTiles)
            {
                // Loading happens only when the slot is empty, so repeated calls while in range do
                // not reload the sprite.
                if (spriteRends[i].sprite == null)
                spriteRends[i].sprite = MapTileOfAreaIndex(i);
            }
            else {
                if (spriteRends[i].sprite != null)
                {
                    // The asset is unloaded before the reference is dropped, and it is loaded
                    // again if the camera comes back within range.
                    Resources.UnloadAsset(spriteRends[i].sprite);
                    spriteRends[i].sprite = null;
                }
            }
        }
    }

    public Sprite MapTileOfAreaIndex(int index)
    {
        var folder = "Images/";
        var name = spriteRends[index].gameObject.name;
        var path = folder+name;
        var spr = Resources.Load<Sprite>(path);
        return spr;
    }

    /// <summary>
    /// The main camera is moved to the origin with no rotation for the measurement and restored
    /// afterwards, so screenDeltaY is the world height of the screen's top edge for a camera at y
    /// 0. The first child's y scale is taken as the tile height. Example: child centres from 0 to
    /// 56 with height 28 give edges -14 and 70. With the top edge at 5 and no offset, MinY is -9
    /// and MaxY is 65.
    /// </summary>
    void SetMinMaxY(Transform bGTrans)
    {
        var oldPos = Camera.main.transform.position;
        var oldRot = Camera.main.transform.rotation;
        var posTemp = new Vector3(0,0,Camera.main.transform.position.z);
        Camera.main.transform.SetPositionAndRotation(posTemp, Quaternion.identity);

        var camOffest = r.mapCamera.CameraYOffset*1.95f;
        var halfBGTileHeight = bGTrans.GetChild(0).localScale.y*0.5f;

        Bounds b = new Bounds();
		foreach (Transform t in bGTrans) {
            b.Encapsulate(t.transform.position);
        }

        float screenDepth = bGTrans.position.z - Camera.main.transform.position.z;
        Vector3 screen2D = new Vector3(0, Screen.height, screenDepth);

        var screenDeltaY = Camera.main.ScreenToWorldPoint(screen2D).y;

        var min = b.min.y - halfBGTileHeight;
        var max = b.max.y + halfBGTileHeight;

        MinY = min + screenDeltaY + camOffest;
        MaxY = max - screenDeltaY + camOffest;
        Camera.main.transform.SetPositionAndRotation(oldPos, oldRot);
    }
}
