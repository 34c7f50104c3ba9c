/*
 * Tints its Image bluish while the Toggle on the same object is on and white when it is off, each
 * time UpdateButtonColor is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleDimmer : MonoBehaviour {
    Toggle toggle;
    Image image;

    private void Awake()
    {
        SetRefs();
    }

    void SetRefs()
    {
        if (!image)
        {
            image = GetComponent<Image>();
        }
        if (!toggle)
        {
            toggle = GetComponent<Toggle>();
        }
    }

    public void UpdateButtonColor()
    {
        // References are fetched again here so that a call arriving before Awake still works.
        SetRefs();
        if (toggle.isOn)
        {
            image.color = new Color(0.33f, 0.66f, 0.75f);
        }
        else
        {
            image.color = Color.white;
        }
    }
}
