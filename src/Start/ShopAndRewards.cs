using UnityEngine;

// The dialogs of lives, coins, the shop, the holiday sale and the rewards.
public static class ShopAndRewards
{
    public static GameObject Dialog(string name)
    {
        return null;
    }
}
