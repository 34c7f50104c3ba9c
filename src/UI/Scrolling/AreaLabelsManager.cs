/*
 * Groups levels into 1-based areas of 30 and keeps the map's area labels and next-level button in
 * step with the player's highest scored level. It queues an area-unlocked dialog when a completed
 * level lands on an area boundary.
 */
using System.Collections.Generic;
using UnityEngine;


public class AreaLabelsManager : MonoBehaviour 
{
	public static readonly int LevelsPerArea = 30;

	private GlobalRefs r;
	private List<AreaLabel> areaLabels = new List<AreaLabel>();
	[Header ("Set")]
	public NextLevelButton nxLvBtn;

	void Awake()
	{
		SetRefs ();
	}

	private void SetRefs()
	{
		// Guarded by r, so child labels are collected only once; public methods call this so they
		// work even when used before Awake.
		if (!r) 
		{
			r = Util.GlobalRefs ();

			foreach (Transform t in transform) 
			{
				if (t.name.Contains ("AreaLabel")) // "AreaLabel (1)"
				{
					areaLabels.Add (t.GetComponent<AreaLabel> ());
				}
			}
		}
	}

	void Start()
	{
		UpdateAll ();

		WinLose.OnNewLevelCompleted += CheckForPlayerAreaChanged;
	}

	public void CheckForPlayerAreaChanged()
	{
		// Fires when the highest scored level is a multiple of 30, for example 30 or 60.
		if (r.score.HighestScoredLevel () % LevelsPerArea == 0) 
		{
			r.dialogMG.EnqueueAndTryShowMapOnlyDialog (ShowAreaUnlockedDialog, false);
		}
	}

	public void ShowAreaUnlockedDialog()
	{
		AreaUnlockedDialog d = r.dialogMG.LoadDialog ("AreaUnlockedDialog").GetComponent<AreaUnlockedDialog> ();
		int playerArea = PlayerArea ();
		string[] namePair = areaLabels [0].NameForArea (playerArea);
		d.SetupAndShow (namePair[0] + " " + namePair[1], r.mainMapBG.MapTileOfAreaIndex (playerArea));
	}

	public void AreaUnlockedDialogClosed()
	{
		UpdateAll ();
		r.mapCamera.SnapToPlayerArea ();
		r.mapCamera.Invoke ("SnapToPlayerArea", 0.5f);
	}

	public void FullReset()
	{
		UpdateAll ();
		r.nextLevelButton.UpdateNumberText ();
		r.mapCamera.TryJumpToPlayerArea ();
	}

	public void UpdateAll()
	{
		UpdateLabels ();
		UpdateNxLvBtnLocation ();
	}

	public void UpdateLabels()
	{
		for (int i = 0; i < areaLabels.Count; i++) 
		{
			areaLabels[i].UpdateArea();
		}
	}

	public void UpdateNxLvBtnLocation()
	{
		SetRefs ();
		// Area 2 parents the button under areaLabels[1].
		nxLvBtn.transform.SetParent (areaLabels[PlayerArea ()-1].transform);
	}

	private int AreaForLevel(int level)
	{
		// Integer division: level 29 gives area 1, level 30 gives area 2.
		int area = (level / LevelsPerArea) + 1;
		return area;
	}
	public int PlayerArea()
	{
		SetRefs ();
		int pArea = AreaForLevel (r.score.HighestScoredLevel ());
		return pArea;
	}

	public int AreasCount()
	{
		SetRefs ();
		// Ceiling division: 61 levels give (61 + 29) / 30 = 3 areas.
		int count = (r.levelGoals.numLevels + LevelsPerArea - 1) / LevelsPerArea;
		return count;
	}

	public float YPositionForArea(int area)
	{
		// Area 1 sits at -700 and each later area 1000 higher, so area 3 is at 1300.
		return (((area - 1) * 1000) - 700);
	}
}
