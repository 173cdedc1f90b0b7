/*
 * Keeps a row of food objects under the child "FoodPoint" and a count of them, rebuilding the
 * whole row whenever FillRackAt sets a new count. Start, Restore and FillRackFull all run init
 * first, because it finds FoodPoint; the inited flag turns repeat calls into no-ops. init also
 * subscribes to the cave manager's night and day events to resize the collider, and ItemSold or
 * ItemBuyingCancelled remove those handlers. Each rebuild spreads food evenly along x across
 * length and steps z from zMin to zMax. GetFood hands out the last food, lowers the count and
 * raises FoodRackCountChanged, as FillRackAt does after a rebuild.
 */
using UnityEngine;

public class FoodRack : MonoBehaviour
{
    private int foodCount;
    /// <summary>
    /// The setter writes only the field: no food is created or removed and no event is raised.
    /// Restore depends on this, since it rebuilds the row from a FoodCount set beforehand.
    /// </summary>
    public int FoodCount
    {
        get { return foodCount; }
        set { foodCount = value; }
    }

    /// <summary>
    /// Must be at least 2, because ComputeFoodPositions and GetZForFoodAtIndex divide by Capacity -
    /// 1.
    /// </summary>
    public int capacity = 5;
    public int Capacity
    {
        get { return capacity; }
    }

    public float length = 3f;

    private float[] foodPositions;
    private Transform foodPoint;

    /// <summary>
    /// z runs from +0.008 for the first slot down to -0.008 for the last.
    /// </summary>
    private float zMin = 0.008f;
    private float zMax = -0.008f;

    private bool inited = false;

    public delegate void FoodRackCountChangedHandler(int count);
    public event FoodRackCountChangedHandler FoodRackCountChanged;

    private void Start()
    {
        init();
    }

    private void init()
    {
        if (inited)
            return;

        foodPoint = transform.FindChild("FoodPoint");

        ComputeFoodPositions();

        Managers.Objects.CaveGameManager.NightStarted += MakeClickable;
        Managers.Objects.CaveGameManager.DayStarted += MakeNonClickable;

        inited = true;
    }

    public void Restore()
    {
        init();
        FillRackAt(FoodCount);
    }

    private void ComputeFoodPositions()
    {
        foodPositions = new float[Capacity];
        // Example: length 3 and capacity 5 give spacing 0.75 and slots -1.5, -0.75, 0, 0.75, 1.5,
        // centred on FoodPoint.
        float spacing = length / (Capacity - 1);
        float first = -length / 2;
        for (int i = 0; i < Capacity; i++)
            foodPositions[i] = first + i * spacing;
    }

    public void FillRackFull()
    {
        init();
        FillRackAt(Capacity);
    }

    public void AddFoods(int count)
    {
        FillRackAt(FoodCount + count);
    }

    private void FillRackAt(int count)
    {
        // The overflow is only logged; count is not clamped before the loop below uses it.
        if (count > Capacity) {
            Debug.LogError("Can't fill FoodRack. Capacity overflow.");
        }

        // Positions are recomputed on every fill, so changes to length or capacity take effect at
        // the next fill.
        ComputeFoodPositions();

        // Everything is removed and rebuilt from slot 0, so the food always fills the first count
        // slots.
        DestroyAllFood();

        for (int i = 0; i < count; i++)
            CreateFoodAtPosition(foodPositions[i], 0f, GetZForFoodAtIndex(i));

        foodCount = count;

        if (FoodRackCountChanged != null)
            FoodRackCountChanged(FoodCount);
    }

    private void CreateFoodAtPosition(float x, float y, float z)
    {
        GameObject food = (GameObject)Instantiate(Managers.Prefabs.foodPrefab);
        food.transform.parent = foodPoint;
        food.transform.rotation = Quaternion.Euler(30, 0, -90);
        food.transform.localPosition = new Vector3(x, y, z);
    }

    private float GetZForFoodAtIndex(int index)
    {
        float zDiff = zMax - zMin;
        float zStep = zDiff / (Capacity - 1);
        return zMin + index * zStep;
    }

    private void DestroyAllFood()
    {
        foreach (FoodScript food in GetAllFood())
        {
            Destroy(food.gameObject);
        }
    }

    public GameObject GetFood()
    {
        // Takes the last food found among the children, so the rack must not be empty; with
        // FoodCount 0 the index is -1.
        FoodScript food = GetAllFood()[FoodCount - 1];
        // Once unparented, the food is no longer returned by GetAllFood, and the caller owns the
        // returned object.
        food.transform.parent = null;

        // Decrements through the property, so the other food stays where it is with no rebuild.
        FoodCount--;
        if (FoodRackCountChanged != null)
            FoodRackCountChanged(FoodCount);
        return food.gameObject;
    }

    private FoodScript[] GetAllFood()
    {
        return GetComponentsInChildren<FoodScript>();
    }

    public bool IsEmpty()
    {
        return FoodCount == 0;
    }

    public bool IsFull()
    {
        return FoodCount == Capacity;
    }

    public int GetPriceToFullFill()
    {
        return (Capacity - FoodCount) * Managers.Food.FoodPrice;
    }

    /// <summary>
    /// Example: price 10, money 35 and 5 empty slots give a full price of 50, which is more than
    /// 35, so 35 / 10 = 3 foods costing 30 are returned.
    /// </summary>
    public int GetPriceToFill()
    {
        int priceToFullFill = GetPriceToFullFill();
        if (priceToFullFill <= Managers.Player.Money)
            return priceToFullFill;

        int restFoodCount = Managers.Player.Money / Managers.Food.FoodPrice;
        int priceToFill = restFoodCount * Managers.Food.FoodPrice;
        return priceToFill;
    }

    public void MakeNonClickable()
    {
        // The collider is shrunk rather than disabled, which makes the rack practically
        // unclickable during the day.
        GetComponent<BoxCollider>().size = new Vector3(0.01f, 0.01f, 0.01f);
    }

    public void MakeClickable()
    {
        GetComponent<BoxCollider>().size = new Vector3(2.7f, 0.9f, 3.5f);
    }

    private void ItemBought()
    {
        // Registers the rack with the food manager before filling it to capacity.
        Managers.Food.RegisterFoodRack(gameObject);
        FillRackFull();
    }

    private void ItemBuyingCancelled()
    {
        Managers.Objects.CaveGameManager.NightStarted -= MakeClickable;
        Managers.Objects.CaveGameManager.DayStarted -= MakeNonClickable;
    }

    private void ItemSold()
    {
        Managers.Food.UnregisterFoodRack(gameObject);

        Managers.Objects.CaveGameManager.NightStarted -= MakeClickable;
        Managers.Objects.CaveGameManager.DayStarted -= MakeNonClickable;
    }
}
