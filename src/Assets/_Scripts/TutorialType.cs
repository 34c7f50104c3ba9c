/*
 * Holds a two-step tutorial: text for each step, the name of a method to call in step two, and an
 * integer hand target index.
 */
using UnityEngine;

public class TutorialType
{
    // Tutorial Type: Specify any methods of StageBoard to call
    public TutorialType(string step1Text, string step2Text, string step2Method, int handTargetIndex)
    {
        Step1Text = step1Text;
        Step2Text = step2Text;
        // The method is stored only as a string, so nothing here checks that a method by that name
        // exists.
        Step2Method = step2Method;
        HandTargetIndex = handTargetIndex;
    }

    public string Step1Text { get; set; }
    public string Step2Text { get; set; }
    public string Step2Method { get; set; }
    public int HandTargetIndex { get; set; }
}
