/*
 * Toggles edit mode on the edit manager on each click.
 */
using UnityEngine;

public class EditButton : MonoBehaviour
{
    public void OnClick()
    {
        if (Managers.Objects.EditManager.InEditMode)
        {
            Managers.Objects.EditManager.ExitEditMode();
        }
        else
        {
            Managers.Objects.EditManager.EnterEditMode();
        }
    }
}
