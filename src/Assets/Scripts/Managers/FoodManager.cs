/*
 * Tracks the registered food racks and turns their changes into two events: FoodRacksChanged with
 * the new rack count when a rack is added or removed, and FoodCountChanged when any rack's food
 * changes or the set of racks changes. Totals and the next price are summed from the list on each
 * call, so nothing is cached.
 */
using System.Collections.Generic;
using UnityEngine;

/// The cave's food racks and the food on them.
public class FoodManager : MonoBehaviour
{
    public int foodPrice = 1;
    // a food rack costs foodRackPrice, and foodRackPriceIncrease more for each rack the cave already has
    public int foodRackPrice = 100;
    public int foodRackPriceIncrease = 50;

    private List<FoodRack> foodRacks = new List<FoodRack>();

    public delegate void FoodRacksChangedHandler(int foodRacksCount);
    public event FoodRacksChangedHandler FoodRacksChanged;

    public delegate void FoodCountChangedHandler();
    public event FoodCountChangedHandler FoodCountChanged;

    public int FoodPrice
    {
        get { return foodPrice; }
    }

    public void RegisterFoodRack(GameObject rack)
    {
        // The object must carry a FoodRack, and registering the same rack twice adds it twice to
        // every total.
        FoodRack foodRack = rack.GetComponent<FoodRack>();
        foodRacks.Add(foodRack);
        foodRack.FoodRackCountChanged += FoodRackCountChanged;
        FoodRacksCountChanged();
    }

    public void UnregisterFoodRack(GameObject rack)
    {
        FoodRack foodRack = rack.GetComponent<FoodRack>();
        foodRacks.Remove(foodRack);
        foodRack.FoodRackCountChanged -= FoodRackCountChanged;
        FoodRacksCountChanged();
    }

    private void FoodRacksCountChanged()
    {
        if (FoodRacksChanged != null)
            FoodRacksChanged(foodRacks.Count);
        // Adding or removing a rack changes the overall food and capacity, so FoodCountChanged is
        // raised too; FoodRackCountChanged ignores its argument.
        FoodRackCountChanged(0);
    }

    private void FoodRackCountChanged(int count)
    {
        if (FoodCountChanged != null)
            FoodCountChanged();
    }

    public int GetNextFoodRackPrice()
    {
        // With the defaults, a cave that has 2 racks pays 100 + 2 × 50 = 200 for its third.
        return foodRackPrice + foodRacks.Count * foodRackPriceIncrease;
    }

    public int GetOverallFoodRacksCapacity()
    {
        int capacity = 0;
        foreach (FoodRack foodRack in foodRacks)
            capacity += foodRack.Capacity;
        return capacity;
    }

    public int GetOverallFoodCount()
    {
        int count = 0;
        foreach (FoodRack foodRack in foodRacks)
            count += foodRack.FoodCount;
        return count;
    }
}
