using UnityEngine;

// Loads an asset from the Resources folder of its ResourceType (null when missing).
public static class ResourceManager
{
    private static readonly string[] folders = { "UI/Item/", "UI/ChangeMode/", "Sound/", "Special/", "Effect/", "UI/" };

    public static T Load<T>(ResourceType type, string name) where T : Object
    {
        return Resources.Load<T>(folders[(int)type] + name);
    }
}
