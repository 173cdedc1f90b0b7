using UnityEngine;

/// The prefabs that the cave's scripts make objects from.
public class PrefabManager : MonoBehaviour
{
    public GameObject foodPrefab;
    public GameObject infoTextBig;
    public GameObject GUIMarker;
    public GameObject chefPrefab;
    public GameObject chestPrefab;
    public GameObject foodRackPrefab;
}
