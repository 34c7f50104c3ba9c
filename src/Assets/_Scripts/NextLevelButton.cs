using UnityEngine;
using TMPro;

// the map's button for the next level to play
public class NextLevelButton : MonoBehaviour
{
    [Header("Set")]
    public TextMeshProUGUI numberText;
    public Transform[] starSlots;

    GlobalRefs r;

    void Start()
    {
        UpdateNumberText();
        MatchySceneManager.OnMapShowing += UpdateNumberText;
    }

    void OnDestroy()
    {
        MatchySceneManager.OnMapShowing -= UpdateNumberText;
    }

    public void UpdateNumberText()
    {
        if (!r) { r = Util.GlobalRefs(); }
        numberText.text = (r.score.HighestScoredLevel() + 1).ToString();
    }

    // tapped: the level start dialog of the next level
    public void ButtonClicked()
    {
        r.levelStartDialog.SetupAndShow(r.score.HighestScoredLevel() + 1);
    }
}
