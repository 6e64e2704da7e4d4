using UnityEngine;

/// <summary>
/// Sets up the services that last across scenes: DataController with the profile, data assets,
/// audio and energy regen. A second call keeps the ones already made.
/// </summary>
public static class Context
{
    public static void Init()
    {
        if (DataController.instance != null) return;
        GameObject obj = new GameObject("DataController");
        Object.DontDestroyOnLoad(obj);
        obj.AddComponent<DataController>();
    }
}
