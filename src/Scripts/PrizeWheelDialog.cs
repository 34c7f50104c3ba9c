/*
 * Runs a physics-driven prize wheel as a state machine. The usual path is DialogMoving,
 * SpinningUp, Spinning, Stopping, Claimable, then AdWatchable or AllSpent. FixedUpdate applies
 * torque or checks the wheel's speed depending on the state. Each SetState method sets the
 * button's text, size, interactivity and click handler for its state. When the wheel nearly stops
 * and the flipper settles, the wheel's z angle picks the prize, which is granted at once. A
 * successful rewarded ad, reported through AdFinished, starts a new spin.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PrizeWheelDialog : MonoBehaviour
{
    
    public bool wheelWasSpunToday;

    /// <summary>
    /// Set by ShowDialog(true) and cleared by AdFinished; CheckForAdWatchable needs it and a ready
    /// ad before it offers another spin.
    /// </summary>
    public bool AdShowRefreshed { get; set; }

    Button button;
    TextMeshProUGUI buttonText;
    /// <summary>
    /// Angular speed cap in degrees per second, picked once per instance between 175 and 235, so
    /// stopping points vary between dialogs.
    /// </summary>
    float topSpeed;
    
        
    Sprite currentPrizeIcon;
    
    GlobalRefs r;
    PrizeLightsController lightControl;
    PrizeIconAnim prizeAnim;
    DialogAnims dialogAnims;
    Rigidbody2D wheelRB;
    Rigidbody2D flipperRB;
    State myState;


    GameObject spentTextGO, closeButtonGO;

    public delegate void SpinningUpAction();
    /// <summary>
    /// Static, so listeners hear every wheel's spin start; raised in SetStateSpinningUp.
    /// </summary>
    public static event SpinningUpAction OnSpinningUp;

    void SetRefs()
    {
        // r marks that the lookups are done; it also keeps topSpeed from being re-rolled on every
        // ShowDialog.
        if (r)
        {
            return;
        }

        r = Util.GlobalRefs();
        dialogAnims = GetComponent<DialogAnims>();
        Transform panelT = transform.Find("Panel");
        wheelRB = panelT.Find("Wheel").GetComponent<Rigidbody2D>();
        flipperRB = panelT.Find("Flipper").GetComponent<Rigidbody2D>();
        spentTextGO = panelT.Find("SpentTextGroup").gameObject;
        closeButtonGO = panelT.Find("CloseButton").gameObject;

        Transform buttonT = panelT.Find("Button");
        button = buttonT.GetComponent<Button>();
        buttonText = buttonT.Find("ButtonText").GetComponent<TextMeshProUGUI>();
        Transform iconT = panelT.Find("PrizeIconGroup");
        prizeAnim = iconT.GetComponent<PrizeIconAnim>();
        lightControl = panelT.Find("Lights").GetComponent<PrizeLightsController>();

        topSpeed = Random.Range(175f, 235f);
    }

    /// <summary>
    /// Runs on the physics step. DialogMoving, Claimable, AdWatchable and AllSpent do nothing here.
    /// In Stopping no torque is applied, so the wheel slows under drag alone.
    /// </summary>
    void FixedUpdate()
    {
        if (myState == State.SpinningUp)
        {
            ApplySpinForce();
            CheckForSpunUp();
        }
        else if (myState == State.Spinning)
        {
            ApplySpinForce();
        }
        else if (myState == State.Stopping) 
        {
            CheckForSpunDown();
        }
    }
    
    public void ShowDialog(bool refreshed)
    {
        SetRefs();
        // Registers this dialog so the ad shower can report results back through AdFinished.
        r.adShower.SetCurrentPrizeWheelDialog(this);

        if (refreshed)
        {
            AdShowRefreshed = true;
        }

        SetStateDialogMovingIn();
        dialogAnims.Show();
    }

    public void MovedIn()
    {
        // Without a refreshed free spin, the player is offered an ad spin or shown the spent
        // message instead of spinning.
        if (!r.prizeWheelButton.Refreshed)
        {
            CheckForAdWatchable();
        }
        else
        {
            SetStateSpinningUp();
        }
    }

    public void AdFinished(bool success)
    {
        AdShowRefreshed = false;
        if (success)
        {
            SetStateSpinningUp();
        }
        else
        {
            SetStateAllSpent();
        }
    }

    void CheckForAdWatchable()
    {
        if (AdShowRefreshed && r.adShower.ARewardedAdIsReady())
        {
            SetStateAdWatchable();
        }
        else
        {
            SetStateAllSpent();
        }
    }

    public void ClaimTapped()
    {
        prizeAnim.Hide();
        CheckForAdWatchable();
    }

    void CheckForSpunDown()
    {
        // Below 30 deg/s, drag grows by 0.005 each physics step, so the last part of the slowdown
        // speeds up.
        if (wheelRB.angularVelocity < 30f)
        {
            wheelRB.angularDrag += 0.005f;
        }

        // The prize is read only when the wheel is under 3 deg/s and the flipper is within 6
        // degrees of rest, so the angle read matches where the wheel stops.
        if (wheelRB.angularVelocity < 3f && FlipperIsAtRest())
        {
            ShowPrizeAndPreClaim();
            SetStateClaimable();
        }
    }

    void CheckForSpunUp()
    {
        // The state switches at 92% of the cap; with a topSpeed of 200, Spinning begins at 184
        // deg/s, and only then is the Stop button enabled.
        if (wheelRB.angularVelocity >= topSpeed * 0.92f)
        {
            SetStateSpinning();
        }
    }

    void ShowPrizeAndPreClaim()
    {
        AddPrizeAndSetIcon();
        ShowPrize();
        // The prize is already granted and the free spin is consumed here, before the player taps
        // Claim.
        r.prizeWheelButton.PrizeClaimed();
    }

    void ApplySpinForce()
    {
        // Adds a torque of 15 each physics step until the cap is reached; in Spinning, this holds
        // the speed against drag.
        if (wheelRB.angularVelocity < topSpeed)
        {
            wheelRB.AddTorque(15,ForceMode2D.Force);
        }
    }

    bool FlipperIsAtRest()
    {
        // Euler angles run from 0 to 360, so a small tilt on either side of rest reads as under 6
        // or over 354.
        float r = Mathf.Abs(flipperRB.transform.localEulerAngles.z);
        return r < 6f || r > 354f;
    }
     

    void AddPrizeAndSetIcon()
    {
        // The wheel splits into 16 slices of 22.5 degrees. Each booster covers two slices, and
        // coins cover 0 to 22.5 plus 337.5 to 360. For example, an angle of 100 lies between 67.5
        // and 112.5, so it gives PreLevelOctopus.
        float segmentAngles = 22.5f;

        float currentAngle = wheelRB.transform.localRotation.eulerAngles.z;

        if (currentAngle < segmentAngles)
        {
            AddCoinsPrize();
        }
        else if (currentAngle < segmentAngles * 3)
        {
            AddBoosterPrize(r.boosts.SwordfishSideways);
        }
        else if (currentAngle < segmentAngles * 5)
        {
            AddBoosterPrize(r.boosts.PreLevelOctopus);
        }
        else if (currentAngle < segmentAngles * 7)
        {
            AddBoosterPrize(r.boosts.SwordfishUpwards);
        }
        else if (currentAngle < segmentAngles * 9)
        {
            AddBoosterPrize(r.boosts.PreLevelSwordfish);
        }
        else if (currentAngle < segmentAngles * 11)
        {
            AddBoosterPrize(r.boosts.Octopus);
        }
        else if (currentAngle < segmentAngles * 13)
        {
            AddBoosterPrize(r.boosts.Narwhal);
        }
        else if (currentAngle < segmentAngles * 15)
        {
            AddBoosterPrize(r.boosts.PreLevelPuffer);
        }
        else
        {
            AddCoinsPrize();
        }
    }

    void AddCoinsPrize()
    {
        currentPrizeIcon = r.sprites.CurrencyIcon;
        // Coins pay out a fixed 10.
        r.currencyManager.EarnCurrency(10, true);
    }

   

    void AddBoosterPrize(BoostType bType)
    {
        r.boostMG.AddBoosts(bType, 1);
        currentPrizeIcon = bType.Icon;
    }

    void ShowPrize()
    {
        prizeAnim.PresentPrize(currentPrizeIcon);
    }

    public void HideDialog()
    {
        spentTextGO.SetActive(false);
        dialogAnims.Hide();
    }

    void SetStateDialogMovingIn()
    {
        myState = State.DialogMoving;
        lightControl.StopFlashing();
        spentTextGO.SetActive(false);
        prizeAnim.Hide();
        button.interactable = false;
        // Blank while the dialog moves in; the next state supplies the label.
        buttonText.text = string.Empty;
    }

    public void SetStateSpinningUp()
    {
        myState = State.SpinningUp;
        lightControl.FlashLightsMedium();
        button.interactable = false;
        buttonText.fontSize = 46;
        buttonText.text = "Spinning...";

        if (OnSpinningUp != null)
        {
            OnSpinningUp();
        }
    }

    void SetStateAdWatchable()
    {
        myState = State.AdWatchable;
        closeButtonGO.SetActive(true);
        button.interactable = true;
        buttonText.fontSize = 46;
        buttonText.text = "Watch Video to \n Spin Again";
        // Old listeners are cleared first, so one tap runs only this state's action and not
        // handlers from earlier states.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(() => r.adShower.TryShowRewardedAd(AdShower.AdContext.PrizeWheel));
    }

    void SetStateAllSpent()
    {
        myState = State.AllSpent;
        button.interactable = true;
        spentTextGO.SetActive(true);
        buttonText.fontSize = 58;
        buttonText.text = "Okay!";
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(HideDialog);
    }

    void SetStateSpinning()
    {
        myState = State.Spinning;
        button.interactable = true;
        buttonText.fontSize = 58;
        buttonText.text = "Stop";
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(SetStateStopping);
    }

    public void SetStateStopping()
    {
        // The close button stays hidden from here on; only SetStateAdWatchable shows it again.
        closeButtonGO.SetActive(false);
        myState = State.Stopping;
        lightControl.FlashLightsFast();
        button.interactable = false;
        buttonText.fontSize = 46;

        
        buttonText.text = "Stopping...";
    }

    void SetStateClaimable()
    {
        myState = State.Claimable;
        lightControl.FlashLightsMedium();
        button.interactable = true;
        buttonText.fontSize = 58;
        buttonText.text = "Claim Prize!";
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(ClaimTapped);
    }

    enum State
    {
        DialogMoving,
        SpinningUp,
        Spinning,
        Stopping,
        Claimable,
        AdWatchable,
        AllSpent
    }
}
