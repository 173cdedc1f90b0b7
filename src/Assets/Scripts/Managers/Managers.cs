/*
 * Gives static access to five scene managers. Each property calls Find, which searches the scene
 * on first use and stores the result in the matching static field through the ref parameter, so
 * later calls skip the search.
 */
using UnityEngine;

/// The cave's managers, each found in the scene once and kept.
public static class Managers
{
    private static PlayerManager player = null;
    private static ObjectManager objects = null;
    private static PrefabManager prefabs = null;
    private static FoodManager food = null;
    private static AudioManager audio = null;

    public static PlayerManager Player { get { return Find(ref player); } }
    public static ObjectManager Objects { get { return Find(ref objects); } }
    public static PrefabManager Prefabs { get { return Find(ref prefabs); } }
    public static FoodManager Food { get { return Find(ref food); } }
    public static AudioManager Audio { get { return Find(ref audio); } }

    private static T Find<T>(ref T manager) where T : MonoBehaviour
    {
        if (manager == null)
        {
            manager = Object.FindObjectOfType(typeof(T)) as T;
            // A failed search leaves the field null, so the search and the error repeat on the
            // next access.
            if (manager == null)
            {
                Debug.LogError("No " + typeof(T).Name + " found!");
            }
        }
        return manager;
    }
}
