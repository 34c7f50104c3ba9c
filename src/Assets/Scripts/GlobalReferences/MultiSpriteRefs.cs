/*
 * Holds five SkinType values assigned in the Inspector, one per named field.
 */
using UnityEngine;

public class MultiSpriteRefs : MonoBehaviour {

    public SkinType Africa;
    public SkinType Euro;
    public SkinType Japan;
    public SkinType Native;
    public SkinType India;
}
