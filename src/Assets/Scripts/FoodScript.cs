using UnityEngine;

/// A food item: what a food rack holds, a child of its FoodPoint.
public class FoodScript : MonoBehaviour
{
}
