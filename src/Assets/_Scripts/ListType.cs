using System.Collections.Generic;
using UnityEngine;

// to be able to save List<int> to playerprefs
public class ListType : MonoBehaviour
{
    /// <summary>
    /// Public so Unity can serialize the list.
    /// </summary>
    public List<int> ints;
    private ListType(List<int> newIntsList)
    {
        ints = newIntsList;
    }
}
