/*
 * Tracks the one item being bought and placed. EnterBuyingMode flags the item, switches the game
 * into edit mode and puts the item's position editor into editing. ExitBuyingModeItemBought and
 * CancelBuyingMode undo the same steps. Cancelling comes from the Cancel button when
 * CanCancelBuyingMode allows it, or from any exit of edit mode.
 */
using UnityEngine;

public class BuyingManager : MonoBehaviour
{
    private static BuyingManager instance = null;

    public static BuyingManager GetInstance()
    {
        if (instance == null)
        {
            instance = FindObjectOfType(typeof(BuyingManager)) as BuyingManager;
            if (instance == null)
            {
                Debug.LogError("No BuyingManager found!");
            }
        }

        return instance;
    }


    private bool isBuying;
    private BuyableItem buyingItem;

    private bool canCancelBuyingMode = true;


    public bool IsBuying { get { return isBuying; } }
    public BuyableItem BuyingItem { get { return buyingItem; } }

    private void Start()
    {
        // Absolute Contingence. If someone exits the edit mode without cancelling the buying mode, cancel it anyway.
        Managers.Objects.EditManager.EditModeExited += CancelBuyingMode;
    }

    public void EnterBuyingMode(BuyableItem item)
    {
        // A second request while an item is pending is ignored, and the first item stays selected.
        if (IsBuying)
        {
            return;
        }
        buyingItem = item;
        buyingItem.IsBuying = true;
        isBuying = true;
        Managers.Objects.EditManager.EnterEditMode();
        buyingItem.gameObject.GetComponent<PositionEditableScript>().SetToEditingMode();
    }

    public void ExitBuyingModeItemBought()
    {
        if (!IsBuying)
        {
            return;
        }
        // isBuying is cleared before ExitEditMode. If that call raises EditModeExited, the
        // subscribed CancelBuyingMode then sees IsBuying false and returns at once.
        isBuying = false;
        Managers.Objects.EditManager.ExitEditMode();
        buyingItem.IsBuying = false;
        buyingItem = null;
    }

    public void CancelBuyingMode()
    {
        if (!IsBuying)
        {
            return;
        }
        isBuying = false;
        Managers.Objects.EditManager.ExitEditMode();
        buyingItem.IsBuying = false;
        buyingItem = null;
    }
    
    /// <summary>
    /// This flag only gates the Cancel-button path in Update. Direct calls to CancelBuyingMode and
    /// the EditModeExited event ignore it.
    /// </summary>
    public bool CanCancelBuyingMode { get { return canCancelBuyingMode; } set { canCancelBuyingMode = value; } }
    

    private void Update()
    {
        if (Input.GetButtonDown("Cancel") && CanCancelBuyingMode)
        {
            CancelBuyingMode();
        }
    }
}
