/*
 * Shows how full one chest is, as a progress bar and an "n/capacity" label. Refresh runs when
 * Chest is assigned and on every GemCountChanged from ChestManager, which Awake subscribes to.
 * Delete removes that subscription. RefreshAllChestProgresses refreshes every instance under the
 * ChestProgresses object.
 */
using UnityEngine;

public class ChestProgressScript : MonoBehaviour
{
    private Chest chest;
    public Chest Chest
    {
        get { return chest; }
        // Assigning the chest refreshes the display at once.
        set { chest = value; Refresh(); }
    }
    private ProgressBarFiller progressFiller;
    private SpriteText text;

    private void Awake()
    {
        progressFiller = GetComponentInChildren<ProgressBarFiller>();
        text = GetComponentInChildren<SpriteText>();

        Managers.Objects.ChestManager.GemCountChanged += Refresh;
    }

    private void Refresh()
    {
        // Until a chest is assigned, gem events are ignored.
        if (this.Chest == null)
            return;

        int currentGemCount = this.Chest.GetNumberOfGemsInChest();
        int capacity = this.Chest.Capacity;

        // Example: 3 gems in a chest of capacity 10 give 0.3 and the label "3/10".
        float progress = (float)currentGemCount / (float)capacity;
        progressFiller.SetValueGradually(progress);

        text.Text = "" + currentGemCount + "/" + capacity;
    }

    public void Delete()
    {
        Managers.Objects.ChestManager.GemCountChanged -= Refresh;
        if (text != null)
            text.Delete();
    }

    public static void RefreshAllChestProgresses()
    {
        foreach (ChestProgressScript chestProgress in Managers.Objects.ChestProgresses.GetComponentsInChildren<ChestProgressScript>())
        {
            chestProgress.Refresh();
        }
    }
}
