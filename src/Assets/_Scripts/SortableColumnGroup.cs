/*
 * Groups a list of slot transforms with an outgoing Portal; the list starts empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class SortableColumnGroup 
{
    public SortableColumnGroup(Portal outPortal)
    {
        Slots = new List<Transform>();
        OutPortal = outPortal;
    }

    public List<Transform> Slots { get; set; }
    public Portal OutPortal { get; set; }
}
