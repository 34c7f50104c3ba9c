/*
 * Labels one area on a scrolling map. Its sibling position decides its area number, which sets its
 * name, subname, level range and vertical position once. Each update then compares that number
 * with the player's area. Passed areas get a checkmark and a green subname, later ones a lock and
 * grey, and the current one the mermaid icon and white.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class AreaLabel : MonoBehaviour {
    private GlobalRefs r;
    
    [Header("Set")]
    public TextMeshProUGUI areaNameLevelsText;
    public TextMeshProUGUI areaSubNameText;
    public Image statusIconImage;
    public Image mermaidIconImage;

    private RectTransform rT;
    private int areaNumber;


    public enum AreaStatus {
        Locked,
        Unlocked,
        Completed
    }

    void Awake() {
        SetRefs();
    }
    
    /// <summary>
    /// Called from both Awake and UpdateArea so that UpdateArea works even if it runs before Awake;
    /// the r check makes setup and Initialize run only once.
    /// </summary>
    private void SetRefs() {
        if (r)
            return;
        
        r = Util.GlobalRefs();
        rT = GetComponent<RectTransform>();
        Initialize();
    }

    void Start() {
        UpdateArea();
    }

    void Initialize() {
        // Area numbers are 1-based, so the first label under its parent is area 1, and reordering
        // the labels changes which area each one shows.
        areaNumber = transform.GetSiblingIndex() + 1;
        
        // Joins the area name, two spaces and the level range; with LevelsPerArea at 20, area 3
        // would read "Mermaid Beach" followed by "Lv 41-60".
        areaNameLevelsText.text = NameForArea(areaNumber)[0] + "  " + LevelsRangeStringForArea(areaNumber);
        areaSubNameText.text = NameForArea(areaNumber)[1];
        
        rT.anchoredPosition = new Vector2(0, r.areaLabelsMG.YPositionForArea(areaNumber));
    }

    public void UpdateArea() {
        SetRefs();
        
        // Both icons are hidden first so only the one chosen below stays visible.
        statusIconImage.gameObject.SetActive(false);
        mermaidIconImage.gameObject.SetActive(false);
        int playerArea = r.areaLabelsMG.PlayerArea();
        if (areaNumber < playerArea) {
            statusIconImage.sprite = r.sprites.CheckmarkIcon;
            statusIconImage.gameObject.SetActive(true);
            SetTextColor(new Color(.45f, 1f, .16f));
        }
        else if (areaNumber > playerArea) {
            statusIconImage.sprite = r.sprites.LockIcon;
            statusIconImage.gameObject.SetActive(true);
            SetTextColor(new Color(.75f,.75f,.75f));
        }
        else if(areaNumber == playerArea) {
            mermaidIconImage.gameObject.SetActive(true);
            SetTextColor(Color.white);
        }

    }

    /// <summary>
    /// Only the subname changes color; the name and level line keep theirs.
    /// </summary>
    void SetTextColor(Color newColor) {
        areaSubNameText.color = newColor;
    }
    
    string LevelsRangeStringForArea(int area) {
        // Areas cover contiguous 1-based level ranges: area n runs from (n-1)*LevelsPerArea+1
        // through n*LevelsPerArea.
        int levelStart = (area-1)*AreaLabelsManager.LevelsPerArea+1;
        int levelEnd = area*AreaLabelsManager.LevelsPerArea;
        return "Lv "+levelStart+"-"+levelEnd;
        
    }
    
    /// <summary>
    /// Returns a two-element array, name then subname, and paired areas share a name. Any number
    /// outside 1 to 20 gets the fallback pair, so labels beyond twenty still show text.
    /// </summary>
    public string[] NameForArea(int area) {
        switch (area) {
            case 1:
                return new []{"School of Fish", "Playground"};
            case 2:
                return new []{"School of Fish", "Submarine Class"};
            case 3:
                return new []{"Mermaid Beach ", "Sunbathers"};
            case 4:
                return new []{"Mermaid Beach ", "Collectors"};
            case 5:
                return new []{"Rock Show", "Band"};
            case 6:
                return new []{"Rock Show", "Backstage"};
            case 7:
                return new []{"Mini Golf", "Lighthouse"};
            case 8:
                return new []{"Mini Golf", "Volcano"};
            case 9:
                return new []{"Shell Karts", "Racers & Pylons"};
            case 10:
                return new []{"Shell Karts", "Racers & Tires"};
            case 11:
                return new []{"Fish Park", "Family Picnic"};
            case 12:
                return new []{"Fish Park", "Gazebo"};
            case 13:
                return new []{"Swim-In Theatre", "Dolphin & Sunfish"};
            case 14:
                return new []{"Swim-In Theatre", "Whales & Screen"};
            case 15:
                return new []{"Shell Hunt", "Hunters & Arch"};
            case 16:
                return new []{"Shell Hunt", "Hunters & Ruins"};
            case 17:
                return new []{"Water Polo", "One Player"};
            case 18:
                return new []{"Water Polo", "Two Players"};
            case 19:
                return new []{"Casino Sharks", "Card Sharks"};
            case 20:
                return new []{"Casino Sharks", "Pool Sharks"};
            default:
                return new []{"Mystery Area", "Unknown"};
        }
    }


}
