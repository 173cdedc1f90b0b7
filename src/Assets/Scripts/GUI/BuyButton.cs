/*
 * Base for the shop buttons. Start writes Price onto the child label and then calls the subclass's
 * OnStart. OnClick checks money first, then the subclass's CanBuyWithMoney, and shows feedback for
 * whichever check fails. When both pass, a click during buying mode cancels that mode, and
 * otherwise it runs the subclass's TurnBuildingOn coroutine, which spawns the item.
 */
using UnityEngine;
using System.Collections;

public abstract class BuyButton : MonoBehaviour
{
    public abstract int Price
    {
        get;
    }

    private void Start()
    {
        SpriteText text = GetComponentInChildren<SpriteText>();
        // Price is read only once here; subclasses whose price changes rewrite the label
        // themselves.
        text.Text = "" + Price;

        OnStart();
    }

    protected virtual void OnStart() {}

    public void OnClick()
    {
        if (Managers.Player.Money < Price)
        {
            Managers.Audio.Deny.Play();

            GameObject infoText = (GameObject)Instantiate(Managers.Prefabs.infoTextBig);
            Vector3 toolbarPos = transform.position;
            // The message appears two units above the button and one unit toward the camera on z.
            infoText.transform.position = new Vector3(toolbarPos.x, toolbarPos.y + 2, toolbarPos.z - 1);
            Languages.Instance.SimpleLocalization(infoText.GetComponentInChildren<SpriteText>(), "notEnoughMoney");

            GameObject GUIMarker = (GameObject)Instantiate(Managers.Prefabs.GUIMarker);
            GUIMarker.transform.parent = Managers.Objects.MoneyTopPanel.transform;
            // The marker is placed on the money panel to point the player at the balance.
            GUIMarker.transform.localPosition = new Vector3(1.25f, -0.25f, -1);

            return;
        }
        else if (!CanBuyWithMoney())
        {
            ShowCantBuyWithMoneyReason();
            return;
        }

        // A click while any item is being placed cancels that placement instead of starting a
        // second one.
        if (Managers.Objects.BuyingManager.IsBuying)
        {
            Managers.Objects.BuyingManager.CancelBuyingMode();
        }
        else
        {
            StartCoroutine(TurnBuildingOn());
        }
    }

    protected abstract IEnumerator TurnBuildingOn();

    protected virtual bool CanBuyWithMoney()
    {
        return true;
    }

    protected virtual void ShowCantBuyWithMoneyReason() {}
}
