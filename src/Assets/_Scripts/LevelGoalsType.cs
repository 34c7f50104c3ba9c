/*
 * Abstract component whose subclasses provide a level count and goal data for each level.
 */
using UnityEngine;

public abstract class LevelGoalsType : MonoBehaviour
{
    public abstract int numLevels { get; set; }
	public abstract LevelDataType[] lvGoals { get; set; }
}
