using UnityEngine;

/// A gem lying in the cave: a click puts it into a cave chest with room.
public class GemPickUp : MonoBehaviour
{
    private void OnMouseDown()
    {
        GameObject chest = Managers.Objects.ChestManager.GetNotFullCaveChest();
        if (!enabled || chest == null)
            return;

        transform.position = chest.GetComponent<Area>().GetRandomPositionFromArea();
        transform.parent = chest.transform;
        enabled = false;
    }
}
