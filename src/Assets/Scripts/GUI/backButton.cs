/*
 * Exits edit mode if needed and then toggles the escape menu. It plays a hide animation when day
 * starts and a show animation when night starts, and subscribes to those events in Start.
 */
using UnityEngine;

public class backButton : MonoBehaviour
{
    private void Start()
    {
        Managers.Objects.CaveGameManager.DayStarted += DayStarted;
        Managers.Objects.CaveGameManager.NightStarted += NightStarted;
    } 

    public void OnClick()
    {
        // Leaves edit mode first because TriggerEscapeMenu is called directly, bypassing the
        // edit-mode check.
        if (Managers.Objects.EditManager.InEditMode)
        {
            Managers.Objects.EditManager.ExitEditMode();
        }

        Managers.Objects.EscapeMenu.GetComponent<EscapeMenuScript>().TriggerEscapeMenu();
    }

    private void DayStarted()
    {
        animation.Play("backButtonHide");
    }

    private void NightStarted()
    {
        animation.Play("backButtonShow");
    }
}
