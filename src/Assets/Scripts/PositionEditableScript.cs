using UnityEngine;

/// An object that the player places: in editing mode it follows the pointer until a click places it.
public class PositionEditableScript : MonoBehaviour
{
    private bool editing;

    public void SetToEditingMode()
    {
        editing = true;
    }

    private void Update()
    {
        if (!editing)
            return;

        transform.position = Input.mousePosition;
        if (Input.GetMouseButtonDown(0))
        {
            editing = false;
            BuyableItem buyable = GetComponent<BuyableItem>();
            if (buyable != null && buyable.IsBuying)
                buyable.Place();
        }
    }
}
