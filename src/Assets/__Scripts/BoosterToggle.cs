/*
 * Drives a booster button that is either an in-level booster in the BoosterTray or a pre-level
 * booster. The button's boost type comes from its attached marker component or its GameObject
 * name. Toggling a booster checks in order: locked, none left to use, switched off, pre-level,
 * player can't boost. Only then does it show the tutorial step. Other code calls ActivateBoost on
 * a tile, and InLevelBoostUsed once the boost has been spent.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BoosterToggle : MonoBehaviour {

  GlobalRefs r;

  [System.NonSerialized]
  public Toggle toggle;

  [System.NonSerialized]
  public BoostTogRainbow brush;

  /// <summary>
  /// Marker components are checked before GameObject names, so a component match wins. Returns null
  /// when nothing matches, and callers that read Count would then fail.
  /// </summary>
  public BoostType BoostType() {
    SetRefs();
    if (GetComponent<BoostTogNarwhal>()) {
      return r.boosts.Narwhal;
    }
    else if (GetComponent<BoostTogSwordSideway>()) {
      return r.boosts.SwordfishSideways;
    }
    else if (GetComponent<BoostTogSwordUpward>()) {
      return r.boosts.SwordfishUpwards;
    }
    else if (GetComponent<BoostTogOctopus>()) {
      return r.boosts.Octopus;
    }
    else if (GetComponent<BoostTogRainbow>()) {
      return r.boosts.RainbowFish;
    }
    else if (gameObject.name == "ToggleSwordfish") {
      return r.boosts.PreLevelSwordfish;
    }
    else if (gameObject.name == "TogglePuffer") {
      return r.boosts.PreLevelPuffer;
    }
    else if (gameObject.name == "ToggleOctopus") {
      return r.boosts.PreLevelOctopus;
    }

    Debug.LogWarning("Can't figure boost type");
    return null;
  }

  TextMeshProUGUI countText;
  ToggleDimmer dimmer;
  GameObject checkmarkGO, lockGO;
  Image boostHintArrow;

  Glowable glower;

  public bool Locked { get; private set;}

  void Awake() {
    SetRefs();
  }

  void OnEnable() {
    UpdateCountText();
    TurnOffToggle();
  }

  /// <summary>
  /// The null check on r makes the lookups run once. Public methods call this first because they
  /// may run before Awake.
  /// </summary>
  void SetRefs() {
    if (!r) {
      r = Util.GlobalRefs();
      dimmer = GetComponent<ToggleDimmer>();
      toggle = GetComponent<Toggle>();
      brush = GetComponent<BoostTogRainbow>();

      countText = transform.Find("CountText").GetComponent<TextMeshProUGUI>();
      countText.text = "TEST";
      checkmarkGO = transform.Find("CheckMark").gameObject;
      lockGO = transform.Find("LockIcon").gameObject;
      glower = GetComponent<Glowable>();

      // not all toggles actually have the hint arrow; only the pre-level boosters, which are singletons, not in the pool
      Transform boostHintArrowTrans = transform.Find("BoostHintArrow");
      if (boostHintArrowTrans) {
        boostHintArrow = boostHintArrowTrans.GetComponent<Image>();
      }
    }
  }

  public void Lock() {
    SetRefs();
    Locked = true;
    Image img = GetComponent<Image>();
    img.sprite = r.sprites.ButtonDisabled;
    countText.gameObject.SetActive(false);
    // Every child is hidden, including the checkmark. Unlock turns back on only Icon, CountText
    // and LockIcon's state, so the checkmark stays hidden until the toggle is switched on.
    foreach (Transform child in transform) {
      child.gameObject.SetActive(false);
    }
    lockGO.SetActive(true);
  }

  public void Unlock() {
    SetRefs();
    Locked = false;
    Image img = GetComponent<Image>();
    img.sprite = r.sprites.ButtonGreen;
    transform.Find("Icon").gameObject.SetActive(true);
    countText.gameObject.SetActive(true);
    lockGO.SetActive(false);

    UpdateCountText();
  }

  public void Toggled() {
    if (Locked) {
      if (toggle.isOn) {
        r.dialogMG.ShowGenericMessage("Booster Locked", "This booster is locked, but don't worry, You can unlock it by playing more.", "Okay");
        TurnOffToggle();
      }
      return;
    }

    checkmarkGO.SetActive(toggle.isOn);
    countText.gameObject.SetActive(!toggle.isOn);

    // With no boosts left, switching on opens the purchase dialog, passing this toggle to it, and
    // reverts the toggle to off.
    if (BoostType().Count <= 0 && toggle.isOn) {
      BuyBoostDialog bbd = r.dialogMG.LoadDialog("BuyBoostDialog").GetComponent<BuyBoostDialog>();
      bbd.SetupAndShow(BoostType(), this);
      TurnOffToggle();
      return;
    }

    if (!toggle.isOn) {
      TurnOffToggle();
      return;
    }

    // Pre-level boosters stop here and stay on. Only tray boosters continue to the move check and
    // the tutorial.
    if (!InLevelBoost()) {
      return;
    }

    if (!r.movesMG.PlayerCanBoost()) {
      TurnOffToggle();
      return;
    }

    // presses from in-level boosters
    r.lvTuts.TryCompleteTutorial();
    r.boosterInstructions.ShowTutorialStep(BoostType(), 1);
  }


  public void UpdateCountText() {
    SetRefs();
    // A count of 3 shows "3", and a count of 0 shows "+" as a cue to buy.
    countText.text = BoostType().Count.ToString();
    if (this.BoostType().Count == 0) {
      countText.text = "+";
    }
  }

  public void ActivateBoost(GameObject tileGO) {
    if (!toggle.isOn) {
      return;
    }

    if (BoostType().Count <= 0) {
      return;
    }

    // Calls an Activate method on the components of this GameObject with the tapped tile.
    SendMessage("Activate", tileGO);
  }

  public void TurnOffToggle() {
    if (r.boosterInstructions.CurrentlyShowing()) {
      r.boosterInstructions.HideTutorial();
    }
    checkmarkGO.SetActive(false);
    toggle.isOn = false;
    dimmer.UpdateButtonColor();
  }

  public void InLevelBoostUsed() {
    TurnOffToggle();
    // The order matters: the toggle is reset first, then one boost is consumed, then the move is
    // recorded.
    r.boostMG.UsedOneBoost(BoostType());
    r.movesMG.UserMadeAMove(false, true);
  }

  bool InLevelBoost() {
    // Whether a booster is in-level depends only on its parent's name.
    if (transform.parent.gameObject.name == "BoosterTray") {
      return true;
    }
    else {
      return false;
    }
  }


  public void TryBuyBoost() {
    if (r.boostMG.TryBuyBoost(BoostType())) {
      toggle.isOn = true;
      Toggled();
    }
  }

  /// <summary>
  /// A tile can't be targeted if it is an overlay tile, or a goal tile that still has counters or
  /// is not fishable.
  /// </summary>
  public bool SwordfishBoosterable(GameObject targetTile) {
    if (TileUtil.IsOverlayTile(targetTile)) {
      return false;
    }

    GoalTile gt = targetTile.GetComponent<GoalTile>();
    if (gt && gt.counters > 0) {
      return false;
    }

    if (gt && !gt.fishable) {
      return false;
    }

    return true;
  }

  public void Highlight(float time) {
    // The glow lasts twice as long as the hint arrow. For time 1.5, the glow lasts 3 seconds and
    // the arrow hides after 1.5 seconds.
    glower.FlashFor(time * 2);

    if (boostHintArrow) {
      boostHintArrow.gameObject.SetActive(true);
    }
    Invoke("HideHintArrow", time);
  }

  void HideHintArrow() {
    if (boostHintArrow) {
      boostHintArrow.gameObject.SetActive(false);
    }
  }



}
