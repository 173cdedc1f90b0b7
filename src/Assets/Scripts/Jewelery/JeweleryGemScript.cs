/*
 * Drives one gem type's entry in the jewelery chest's selling view. Start passes price, type and
 * itself to each child SellGemScript, fills the price and count labels, and hides every mesh.
 * UpdateStatus shows the meshes the first time the jewelery chest holds this type, keeps hover
 * active while such gems exist, turns hover off and deactivates it when they run out, and always
 * rewrites the count. UpdateJeweleryGems refreshes each entry under the JeweleryGems object.
 */
using UnityEngine;

/// Script that should be attached to jeweleries in the chest to
/// Selling from the chest.

public class JeweleryGemScript : MonoBehaviour
{
    public GEM_TYPE gemType;
    public int price;

    private SpriteText countText;

    private bool gemTypePossessed;

    private void Start()
    {
        SellGemScript[] arrows = GetComponentsInChildren<SellGemScript>();

        foreach (SellGemScript a in arrows)
        {
            a.Price = price;
            a.GemType = gemType;
            a.Parent = this;
        }

        // This child path must exist; otherwise FindChild returns null and the .gameObject access
        // throws.
        GameObject priceLabel = transform.FindChild("@priceLabel/@price").gameObject;
        priceLabel.GetComponent<SpriteText>().Text = "" + price;

        GameObject count = transform.FindChild("@count").gameObject;
        countText = count.GetComponent<SpriteText>();

        // The entry starts hidden; only UpdateStatus makes it visible.
        gemTypePossessed = false;

        Hide();
    }

    public void UpdateStatus()
    {
        if (Managers.Objects.ChestManager.ChestJewelery.GetComponent<Chest>().ExistsGemOfType(gemType))
        {
            // Meshes are shown only on the first detection. Nothing here hides them again once the
            // type runs out.
            if (!gemTypePossessed)
            {
                Show();
                GetComponent<OnHoverTrigger>().deactivated = false;
                // Hover is re-enabled and reset to off on the first show, so the entry starts
                // unhovered.
                GetComponent<OnHoverTrigger>().SendTriggerOffManually();
                gemTypePossessed = true;
            }
            GetComponent<OnHoverTrigger>().deactivated = false;
        }
        else
        {
            // The trigger is turned off before being deactivated, so nothing is left in the on
            // state.
            GetComponent<OnHoverTrigger>().SendTriggerOffManually();
            GetComponent<OnHoverTrigger>().deactivated = true;
        }

        // The count text updates on every call, including when it drops to zero.
        countText.Text = "" + Managers.Objects.ChestManager.ChestJewelery.GetComponent<Chest>().GetNumberOfGemOfType(gemType);
    }

    public static void UpdateJeweleryGems()
    {
        foreach (JeweleryGemScript jewGem in Managers.Objects.JeweleryGems.GetComponentsInChildren<JeweleryGemScript>())
        {
            jewGem.UpdateStatus();
        }
    }

    private void Show()
    {
        SetAllMeshRenderers(true);
    }

    private void Hide()
    {
        SetAllMeshRenderers(false);
    }

    private void SetAllMeshRenderers(bool activate)
    {
        // Finds the renderers on this object and on its children, so the labels and arrows are
        // shown or hidden with it.
        MeshRenderer[] children = GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer c in children)
        {
            c.enabled = activate;
        }
    }
}
