using UnityEngine;

public static class PersistentPath
{
    public static string persistentDataPath
    {
        get { return Application.persistentDataPath; }
    }
}
