using UnityEngine;

public class GemProgressBarScript : MonoBehaviour
{
    private void Start()
    {
        // The bar changes only when GemCountChanged fires. It is not filled on Start.
        Managers.Objects.ChestManager.GemCountChanged += GemCountChanged;
    }

    private void GemCountChanged()
    {
        int capacity = Managers.Objects.ChestManager.GetOverallChestsCapacity();
        int currentGem = Managers.Objects.ChestManager.GetOverallCollectedGemCount();

        // For example, 15 gems over a capacity of 60 gives 0.25.
        float progressBarValue = (float)currentGem / (float)capacity;

        // if we try to fill out progress bar with value greater then 1 it should still be filled completely
        progressBarValue = Mathf.Clamp01(progressBarValue);
        GetComponent<UIProgressBar>().Value = progressBarValue;
    }
}
