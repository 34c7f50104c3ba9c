/*
 * Shows three reward cards, one coin prize and two other prizes, and drives them through a
 * two-press button. The first press plays the Reveal animation; the second redeems all three
 * prizes, runs the caller's callback and destroys the dialog. SetPrizes fills rewardsPrizes in
 * card order before SetCardIcons reads it by index. The PlayBurst and Play...Sound methods only
 * play effects and sounds, using the refs set in SetupAndShow.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RewardsClaimDialog : MonoBehaviour {
    enum State {
        ReadyToOpen,
        ReadyToClaim
    }

    private GlobalRefs r;
    private DialogAnims dialogAnims;
    private State myState;
    private Animator animator;

    [Header("Set!")]
    public Image[] iconImages;
    public GameObject[] boostPreLevelIndicators;
    public ParticleSystem[] particleSystems;
    public TextMeshProUGUI[] prizeAmountTexts;
    public TextMeshProUGUI buttonText;
    public delegate void RewardClaimed();
    private RewardClaimed callback;

    List<Prize> rewardsPrizes = new List<Prize>();
    
    private void SetRefs() {
        r = Util.GlobalRefs();
        animator = GetComponent<Animator>();
    }
    
    public void SetupAndShow(RewardClaimed newCallback) {
        callback = newCallback;
        SetRefs();
        
        // Cards read indices 0 to 2 of the prize list, and the two pre-level indicators map to
        // cards 1 and 2. Short arrays therefore end the dialog before the callback can ever run.
        if (iconImages.Length < 3 || boostPreLevelIndicators.Length < 2 || prizeAmountTexts.Length < 3) {
            Debug.LogWarning("Need to set refs!");
            Destroy(gameObject);
            return;
        }

        myState = State.ReadyToOpen;
        buttonText.text = "Open";

        SetPrizes();
        SetCardIcons();

        gameObject.SetActive(true);
    }
    
    private void SetPrizes() {
        // Reseeds the generator from a value drawn from its own current state before drawing the
        // roll.
        Random.InitState(Random.Range(int.MinValue, int.MaxValue));
        float rng = Random.value;
        int coinsAmount;
        // Coin odds: 35% give 5, 30% give 10, 30% give 15 and 5% give 25. A roll of 0.7 lands in
        // the third band and gives 15.
        if (rng < .35f) {
            coinsAmount = 5;
        }
        else if (rng < .65f) {
            coinsAmount = 10;
        }
        else if (rng < .95f) {
            coinsAmount = 15;
        }
        else {
            coinsAmount = 25;
        }

        rewardsPrizes.Add(new Prize(coinsAmount, r.sprites.CurrencyIcon, "Coins"));

        // Needs at least two shuffled non-coin prizes; the first two become cards 1 and 2.
        List<Prize> otherPrizes = Prizes.ShuffledNonCoinPrizes();
        rewardsPrizes.Add(otherPrizes[0]);
        rewardsPrizes.Add(otherPrizes[1]);
    }
    
    private void SetCardIcons() {
	    for (int i = 0; i < iconImages.Length; i++) {
		    iconImages[i].sprite = rewardsPrizes[i].PrizeIcon;
	    }

	    for (int i = 0; i < boostPreLevelIndicators.Length; i++) {
            // Indicator i belongs to card i + 1, since card 0 is always coins. It shows only for a
            // boost that counts as pre-level.
            if (rewardsPrizes[i + 1].PrizeType == Prize.Type.Boost) {
                boostPreLevelIndicators[i].SetActive(r.boosts.BoostIsPreLevel(rewardsPrizes[i + 1].PrizeBoost));
            }
            else {
                boostPreLevelIndicators[i].SetActive(false);
            }
		}

	    for (int i = 0; i < prizeAmountTexts.Length; i++) {
		    prizeAmountTexts[i].text = rewardsPrizes[i].PrizesCount.ToString();
		    // A count of 0 shows the prize name instead of a number.
		    if (rewardsPrizes[i].PrizesCount == 0) {
			    prizeAmountTexts[i].text = rewardsPrizes[i].PrizeName;
		    }
	    }
    }

    public void ActionButtonClicked() {
        if (myState == State.ReadyToOpen) {
            PlayRevealAnim();
            myState = State.ReadyToClaim;
            buttonText.text = "Claim";
        }
        else if (myState == State.ReadyToClaim) {
            // All three prizes are redeemed in one call before the callback runs and the dialog is
            // destroyed.
            r.prizesMG.RedeemPrizes(rewardsPrizes, true);
            callback();
            Destroy(gameObject);
        }
    }

    private void PlayRevealAnim() {
        animator.SetTrigger("Reveal");
    }

    /// <summary>
    /// Bursts 1 to 3 each play one card's particles with the claim sound pitched on major-scale
    /// steps 0, 1 and 2, so successive bursts rise.
    /// </summary>
    public void PlayBurst1() {
        particleSystems[0].Play();
        r.audioHelper.TryPlayClaimPrizeSound(.8f, Util.RateForMajorScalePitch(0));
    }
    public void PlayBurst2() {
        particleSystems[1].Play();
        r.audioHelper.TryPlayClaimPrizeSound(.8f, Util.RateForMajorScalePitch(1));
    }
    public void PlayBurst3() {
        particleSystems[2].Play();
        r.audioHelper.TryPlayClaimPrizeSound(.8f, Util.RateForMajorScalePitch(2));
    }

    public void PlayBounceSound() {
        r.audioPlayer.TryPlayLowLatencySound(r.audioRefs.FishFormed, .5f, 0, 1.2f);
    }

    public void PlayCrankSound() {
        r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.RainbowStarRotate, .75f);
    }

    public void PlayBarnacleOpenSound() {
        r.audioPlayer.TryPlayLowLatencySound(r.audioRefs.BarnacleCounterCleared, .75f, 0, 1);
    }
}
