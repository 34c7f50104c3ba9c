/*
 * Drives the score progress bar: a slider that fills toward the three-star score and three markers
 * along it, each holding a star that lights up once the current score reaches that star's
 * threshold. TryInit fetches the shared references on first use and hooks LevelLoader events, so a
 * load hides the markers and empties the bar, and a start recomputes thresholds and repositions
 * the markers. UpdateScoreDisplay is the per-score entry point and runs TryInit itself, so it
 * works even if called before Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreDisplay : MonoBehaviour {
	private GlobalRefs r;
	[Header("Set")]
	public Slider toThreeStarsSlider;
	private System.Collections.Generic.List<Transform> indicatorTs = new System.Collections.Generic.List<Transform>();
	private System.Collections.Generic.List<GameObject> starIndicatorTs = new System.Collections.Generic.List<GameObject>();

	void TryInit()
	{
		// Guarded by r, so the event hooks are added once per instance even though both Awake and
		// UpdateScoreDisplay call this.
		if (!r)
		{
			r = Util.GlobalRefs();
			LevelLoader.OnLoaded += CleanUp;
			LevelLoader.OnStarted += TrySetupNewLevel;
		}
	}

	private void Awake()
	{
		TryInit();
	}

	private void OnDestroy()
	{
		LevelLoader.OnLoaded -= CleanUp;
		LevelLoader.OnStarted -= TrySetupNewLevel;
	}

	private void OnEnable()
	{
		TrySetupNewLevel();
	}

	public void TrySetupNewLevel()
	{
		// Thresholds must be computed first because PositionIndicators reads them.
		r.score.SetScoreForStars();
		TryCreateIndicators();
		PositionIndicators();
	}

	private void CleanUp()
	{
		foreach (var indicatorT in indicatorTs)
			indicatorT.gameObject.SetActive(false);
		UpdateSlider(0);
	}

	private void TryCreateIndicators()
	{
		// Markers are built once and reused across levels; CleanUp only hides them.
		if (indicatorTs.Count == 0)
			CreateIndicators();
		foreach (var indicatorT in indicatorTs)
			indicatorT.gameObject.SetActive(true);
	}

	private void CreateIndicators()
	{
		for (int i = 0; i < 3; i++)
		{
			GameObject indicator = Instantiate(r.prefabs.progressIndicator, r.indicatorsT, false);
			indicatorTs.Add(indicator.transform);
			// Each star is a child of the marker at the same index, so both lists stay paired by
			// index.
			starIndicatorTs.Add(Instantiate(r.prefabs.progressStarIndicator, indicatorTs[i], false));
			starIndicatorTs[i].SetActive(false);
		}
	}

	private void PositionIndicators()
	{
		// Each marker sits at threshold divided by pointsForThreeStars times bar width, so one
		// star at 300 of 1000 points on a 500-wide bar lands at x 150.
		float points = r.score.pointsForThreeStars;
		if (points == 0)
		{
			Debug.LogWarning("Points must be non-zero.");
		}
		float barWidth = r.indicatorsT.GetComponent<RectTransform>().rect.width;

		float ratio = r.score.pointsForOneStar / points;
		float xPos = ratio * barWidth;
		indicatorTs[0].localPosition = new Vector3(xPos, 0, 0);

		float pointsTwoStars = r.score.pointsForTwoStars;
		ratio = pointsTwoStars / points;
		xPos = ratio * barWidth;
		indicatorTs[1].localPosition = new Vector3(xPos, 0, 0);
		// The third marker is placed at a fixed 94% of the bar width, not at ratio 1.
		indicatorTs[2].localPosition = new Vector3(barWidth * 0.94f, 0, 0);
	}

	public void UpdateScoreDisplay(int score)
	{
		TryInit();
		// Clamped to 1 so scores past three stars keep the bar full, for example 1500 of 1000
		// gives 1.
		float newValue = Mathf.Min((float)r.score.currentScore / (float)r.score.pointsForThreeStars, 1);
		UpdateSlider(newValue);
		SetStarsEarned();
	}

	private void UpdateSlider(float value)
	{
		toThreeStarsSlider.value = value;
	}

	private void SetStarsEarned()
	{
		// While the display is hidden, star states are left unchanged.
		if (!gameObject.activeInHierarchy)
			return;
		
		// i is index. add 1 to star numbers
		for (int i = 0; i < starIndicatorTs.Count; i++)
		{
			// A star turns on when the score reaches its threshold and turns off if the score
			// drops below it, so the effects below play once per crossing.
			if (!starIndicatorTs[i].activeSelf && r.score.currentScore >= r.score.CurrentPointsForStars(i + 1))
			{
				starIndicatorTs[i].SetActive(true);

				// Effects play only when the star is actually visible, which also needs its parent
				// marker to be active.
				if (starIndicatorTs[i].activeInHierarchy)
				{
					starIndicatorTs[i].GetComponent<BumpShakeAnimation>().PlayMiniBumpAnimation();
					r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.BigStarEarned, 0.6f, 0.6f, 1f, false, 1);
					r.objectsPool.CreateAndSet(r.prefabs.smallSparkleShockFX, starIndicatorTs[i].transform.position, transform.parent);
				}
			}
			else if (starIndicatorTs[i].activeSelf && r.score.currentScore < r.score.CurrentPointsForStars(i + 1))
				starIndicatorTs[i].SetActive(false); 
		}
	}
}
