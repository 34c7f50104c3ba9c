/*
 * Turns a placed board tile into a loose physics body for animation. MakeAnimatableSetGravity
 * stops any Fallable, moves the tile up one level in the hierarchy, removes its colliders and sets
 * up a light Rigidbody2D. FallAndDie then pushes it sideways at random and destroys it. The Z
 * helpers and DestinationReached support other scripted moves.
 */
using UnityEngine;

public class TileAnimation : MonoBehaviour
{
    BoxCollider2D col;
    EdgeCollider2D edgeCol;

    float defaultZPos;
    
    public Rigidbody2D rb { get; private set; }

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        col = GetComponent<BoxCollider2D>();
        edgeCol = GetComponent<EdgeCollider2D>();
    }

    public void MoveToDefaultZPos()
    {
        Vector3 v = transform.localPosition;
        transform.localPosition = new Vector3(v.x, v.y, defaultZPos);
    }

    public void MoveAbove()
    {
        Vector3 v = transform.position;
        // Unlike MoveToDefaultZPos, which writes local position, this writes world position and
        // sets Z to 3.6 scaled units below defaultZPos.
        transform.position = new Vector3(v.x, v.y, defaultZPos - 3.6f * LayoutUtil.UnitScale);
    }

    //GravityScale 1 is normal for game
    public void MakeAnimatableSetGravity(float gravityScale)
    {
        Fallable fall = GetComponent<Fallable>();
        if (fall)
        {
            fall.StopAndLock();
        }
        // Passing true keeps the world position while the tile moves up to its grandparent, so it
        // does not jump on screen.
        transform.SetParent(transform.parent.parent, true);
        if (col)
        {
            Destroy(col);
        }
        if (edgeCol)
        {
            Destroy(edgeCol);
        }
        if (!rb)
        {
            rb = gameObject.AddComponent<Rigidbody2D>();
        }
        rb.mass = 0.01f;
        rb.drag = 1.4f;
        rb.angularDrag = 4f;
        rb.gravityScale = gravityScale;
    }

    public bool DestinationReached(Transform destination)
    {
        if(!destination)
        {
            return false;
        }
        // The Vector2 conversion drops Z, so only X/Y distance counts, and anything within 0.1
        // units counts as arrived.
        float dist = Vector2.Distance(transform.position, destination.position);
        return dist < 0.1f;
    }

    public void DestroyMyself()
    {
        Destroy(gameObject);
    }

    public void FallAndDie()
    {
        MakeAnimatableSetGravity(0.4f);
        RandomXImpulse();
        // Invoke finds the method by its name string, so renaming DestroyMyself would silently
        // stop this cleanup.
        Invoke("DestroyMyself", 3f);
    }

    void RandomXImpulse()
    {
        // Needs rb, so it must run after MakeAnimatableSetGravity. With mass 0.01 the impulse
        // range is ±0.12 × UnitScale.
        float randomForceX = LayoutUtil.UnitScale * 12f * rb.mass;
        rb.AddForce(new Vector2(Random.Range(-randomForceX, randomForceX), 0), ForceMode2D.Impulse);
    }
}
