/*
 * Shows an info dialog with a title, a description and one of two icons: the level-up icon by
 * default, or the star icon when levelUpType is false.
 */
using UnityEngine;
using TMPro;

public class RewardsInfoDialog : MonoBehaviour {
    [Header("Set")]
    public GameObject levelUpIconGO;
    [Header("Set")]
    public GameObject starIconGO;
    public TextMeshProUGUI titleText;
    public TextMeshProUGUI descriptionText;

    private DialogAnims dialogAnims;
    
    public void SetupAndShow(string titleString, string descriptionString, bool levelUpType = true) {
        dialogAnims = GetComponent<DialogAnims>();
        levelUpIconGO.SetActive(levelUpType);
        starIconGO.SetActive(!levelUpType);

        titleText.text = titleString;
        descriptionText.text = descriptionString;
            
        dialogAnims.Show(false);
    }
    
}
