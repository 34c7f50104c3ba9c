/*
 * Base for tile kinds that set their name and sprite from a colour.
 */
using UnityEngine;

[DisallowMultipleComponent]
public abstract class MatchableType : MonoBehaviour
{
	public abstract void SetTileName(ColorType color);

    public abstract void SetNormalSprite(ColorType color);
}
