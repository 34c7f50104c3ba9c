/*
 * Shows the pipe sprite for the current fish-piper pipe level and hides the icon when the feature
 * is off or the level is zero, updating on each level-change event until destroyed.
 */
using UnityEngine;
using UnityEngine.UI; 

public class FishPiperIcon : MonoBehaviour {
	GlobalRefs r;
	Image pipesImage;

	void SetRefs () {
		r = 		Util.GlobalRefs ();
		pipesImage = 	GetComponent<Image> ();
	}

	void Awake () {
		SetRefs ();
		EventManagerFishPiper.OnPipeLvUpdated += UpdateImage;
		UpdateImage(r.fishPiperMG.fishPiperPipeLevel);
	}

	void OnDestroy () {
		EventManagerFishPiper.OnPipeLvUpdated -= UpdateImage;
	}
    
	/// <summary>
	/// Level n uses fishPipes[n-1], so level 1 shows the first sprite.
	/// </summary>
	public void UpdateImage (int pipeLevel) {
		Sprite targetSprite = null;
		if (r.fishPiperMG.Enabled && pipeLevel > 0) {
			targetSprite = r.sprites.fishPipes [pipeLevel - 1];
			pipesImage.sprite = targetSprite;
		}
		pipesImage.gameObject.SetActive (targetSprite != null);
	}

}
