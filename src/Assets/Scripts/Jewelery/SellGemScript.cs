using UnityEngine;

/// An arrow of a jewel in the jewelery chest: a click sells one jewel of its type.
public class SellGemScript : MonoBehaviour
{
    public int Price { get; set; }
    public GEM_TYPE GemType { get; set; }
    public JeweleryGemScript Parent { get; set; }

    private void OnMouseDown()
    {
        foreach (GemScript gem in Managers.Objects.ChestManager.ChestJewelery.GetComponentsInChildren<GemScript>())
        {
            if (gem.gemType == GemType)
            {
                gem.transform.parent = null;
                Destroy(gem.gameObject);
                Managers.Player.Money += Price;
                Parent.UpdateStatus();
                return;
            }
        }
    }
}
