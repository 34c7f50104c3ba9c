/*
 * Validates a tourney display name and sends it to the GameSparks hub, keeping the dialog open
 * with a hint until a name passes every check.
 */
using UnityEngine;
using TMPro;

public class StarfishTourneyNameDialog : MonoBehaviour {
    [Header("Set!")]
    public TMP_InputField inputFieldName;
    public TextMeshProUGUI instructionsText;
    
    private GlobalRefs r;
    private DialogAnims dialogAnims;
    
    private void Awake() {
        r = Util.GlobalRefs();
        dialogAnims = GetComponent<DialogAnims>();
    }
    
    public void SubmitButtonPressed() {
        // The accepted length is 2 to 18 characters inclusive.
        if (inputFieldName.text.Length > 18) {
            instructionsText.text = "Please enter a shorter name.";
            return;
        }
        
        if (inputFieldName.text.Length < 2) {
            instructionsText.text = "Please enter a longer name.";
            return;
        }

        // Bad words are replaced with "-" and the user must press again, so the edited name goes
        // through every check once more. A 3-letter bad word on its own becomes "-" and then fails
        // the length check.
        if (StringContainsBadWord(inputFieldName.text)) {
            RemoveBadWordsFromInputText();
            instructionsText.text = "Confirm name.";
            return;
        }
        
        r.gameSparksHub.UpdateDisplayName(inputFieldName.text);
            
        dialogAnims.Hide();
    }

    private bool StringContainsBadWord(string testString) {
        foreach (string badWord in r.gameSparksHub.badWords) {
            // string.Contains is case-sensitive, so only exact-case matches count.
            if (testString.Contains(badWord)) {
                return true;
            }
        }

        return false;
    }
    
    private void RemoveBadWordsFromInputText() {
        foreach (string badWord in r.gameSparksHub.badWords) {
            if (inputFieldName.text.Contains(badWord)) {
                inputFieldName.text = inputFieldName.text.Replace(badWord, "-");
            }
        }
    }

}
