/*
 * Holds inspector-assigned references to one row's UI elements, with no behaviour of its own.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CollectionRow : MonoBehaviour {
  [Header("Set")]
  public Image mapButtonImage;
  public TextMeshProUGUI levelNumberText;
  public GameObject checkmarkGO;

  public Image iconImage;
  public GameObject TextGroupGO;
  public GameObject questionMarkGO;
  public TextMeshProUGUI nameText;
  public TextMeshProUGUI descriptionText;
}
