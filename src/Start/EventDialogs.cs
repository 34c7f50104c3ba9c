using UnityEngine;

// The timed events' dialogs and HUD buttons: Fish Piper and the Starfish Tourney.
public static class EventDialogs
{
    public static GameObject Dialog(string name)
    {
        return null;
    }
}
