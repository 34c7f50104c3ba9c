/*
 * Holds one collectible's name, description, icon and the level at which it becomes available, all
 * set in the constructor.
 */
using UnityEngine;

public class CollectionItemType
{
    public CollectionItemType(int levelAvailable, string itemName, string description, Sprite icon)
    {
        LevelAvailable = levelAvailable;
        ItemName = itemName;
        Description = description;
        Icon = icon;
    }

    public int LevelAvailable { get; set; }
    public string ItemName { get; set; }
    public string Description { get; set; }
    public Sprite Icon { get; set; }
}
