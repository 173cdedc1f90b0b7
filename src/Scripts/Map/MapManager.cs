/*
 * Finds the scene's MapManager on first access and caches it, logging an error on each access
 * while none exists. It exposes CaveChangedEvent, whose handlers receive a cave index.
 */
using UnityEngine;

/// The map of the four caves.
public class MapManager : MonoBehaviour
{
    private static MapManager instance = null;

    public static MapManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(MapManager)) as MapManager;
                if (instance == null)
                {
                    Debug.LogError("No MapManager found!");
                }
            }

            return instance;
        }
    }

    public delegate void CaveChangedHandler(int index);
    public event CaveChangedHandler CaveChangedEvent;
}
