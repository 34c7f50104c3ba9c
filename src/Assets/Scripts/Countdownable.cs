/*
 * Puts a move counter on a matchable tile and shows it in a child text mesh. While the component
 * is enabled it listens to MovesManager.OnMoved, counts down by one per move until it reaches
 * zero, and asks winLose to check for level failure after each step. It also names the tile and
 * picks its sprite and indicator tint from its colour.
 */
using UnityEngine;

[RequireComponent (typeof (Matchable))]
public class Countdownable : MatchableType {
	GlobalRefs r;
	SpriteRenderer sRend;
	SpriteRenderer indicatorRend;
	TextMesh textMesh;
	public int Countdown { get; set; }

	const int defaultCount = 10;

	/// <summary>
	/// Each child is looked up by name, so renaming or removing any of them breaks Awake and every
	/// later UpdateText call.
	/// </summary>
	void Awake () {
		r = 			Util.GlobalRefs ();
		textMesh = 		transform.Find ("countdownTextMesh").GetComponent<TextMesh> ();
		sRend = 		transform.Find ("sprite").GetComponent<SpriteRenderer> ();
		indicatorRend= 	transform.Find ("IndicatorMesh").GetComponent<SpriteRenderer> ();
		UpdateText ();
	}

	/// <summary>
	/// A count still at zero here means SetCount or AddCount did not set one first, so the default
	/// of 10 applies.
	/// </summary>
	void Start () {
		if (Countdown==0) {
			Countdown = defaultCount;
			UpdateText ();
		}
	}

	void OnEnable () {
		MovesManager.OnMoved += UserMoved;
	}
	void OnDisable () {
		MovesManager.OnMoved -= UserMoved;
	}

	/// <summary>
	/// The counter stops at zero and never goes negative through moves, and the failure check runs
	/// only on moves that actually lowered it.
	/// </summary>
	void UserMoved () {
		if (Countdown>0) {
			Countdown-=1;
			UpdateText ();
			r.winLose.CheckLevelFail ();
		}
	}
	/// <summary>
	/// Calls Awake first so the references and text mesh are set even if this runs before Unity has
	/// called Awake.
	/// </summary>
	public void SetCount (int count) {
		Awake ();
		Countdown = count;
		UpdateText ();
	}
	public void AddCount (int additional) {
		Countdown += additional;
		UpdateText ();
	}
	void UpdateText () {
		textMesh.text = Countdown.ToString ();
	}

	/// <summary>
	/// Any colour outside these six leaves the object's name unchanged.
	/// </summary>
	public override void SetTileName (ColorType color) {
		if (color == Colors.Red) {
			gameObject.name = 	"TileCountdownRed";
		} else if (color == Colors.Orange) {
			gameObject.name = 	"TileCountdownOrange";
		} else if (color == Colors.Yellow) {
			gameObject.name = 	"TileCountdownYellow";
		} else if (color == Colors.Green) {
			gameObject.name = 	"TileCountdownGreen";
		} else if (color == Colors.Blue) {
			gameObject.name = 	"TileCountdownBlue";
		} else if (color == Colors.Purple) {
			gameObject.name = 	"TileCountdownPurple";
		}
	}

	public override void SetNormalSprite (ColorType color) {
		if (color == Colors.Red) {
			sRend.sprite = r.sprites.CountdownRed;
		} else if (color == Colors.Orange) {
			sRend.sprite = r.sprites.CountdownOrange;
		} else if (color == Colors.Yellow) {
			sRend.sprite = r.sprites.CountdownYellow;
		} else if (color == Colors.Green) {
			sRend.sprite = r.sprites.CountdownGreen;
		} else if (color == Colors.Blue) {
			sRend.sprite = r.sprites.CountdownBlue;
		} else if (color == Colors.Purple) {
			sRend.sprite = r.sprites.CountdownPurple;
		}
		// The indicator is tinted for every colour, including ones with no matching sprite above.
		indicatorRend.color = color.mainColor;
	}
}
