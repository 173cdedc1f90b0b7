using UnityEngine;

public class FoodProgressBarScript : MonoBehaviour
{
    private void Start()
    {
        // The bar changes only when FoodCountChanged fires. It is not filled on Start.
        Managers.Food.FoodCountChanged += FoodCountChanged;
    }

    private void FoodCountChanged()
    {
        int capacity = Managers.Food.GetOverallFoodRacksCapacity();
        int currentFood = Managers.Food.GetOverallFoodCount();

        // For example, 12 foods over a capacity of 20 gives 0.6.
        float progressBarValue = (float)currentFood / (float)capacity;

        // if we try to fill out progress bar with value greater then 1 it should still be filled completely
        progressBarValue = Mathf.Clamp01(progressBarValue);
        GetComponent<UIProgressBar>().Value = progressBarValue;
    }
}
