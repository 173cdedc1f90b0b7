/*
 * Toggles the escape menu when clicked.
 */
using UnityEngine;

public class backScript : MonoBehaviour
{
    public void OnClick()
    {
        Managers.Objects.EscapeMenu.GetComponent<EscapeMenuScript>().TriggerEscapeMenu();
    }
}
