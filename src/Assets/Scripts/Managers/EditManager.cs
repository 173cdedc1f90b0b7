/*
 * Keeps a single edit-mode flag on the scene's one EditManager, which GetInstance finds on first
 * use and caches. Entering only sets the flag. Leaving clears it before raising EditModeExited, so
 * listeners already read InEditMode as false, and it raises the event even when edit mode was not
 * on.
 */
using UnityEngine;

/// The cave's edit mode, in which objects are placed.
public class EditManager : MonoBehaviour
{
    private static EditManager instance = null;

    public static EditManager GetInstance()
    {
        if (instance == null)
        {
            instance = FindObjectOfType(typeof(EditManager)) as EditManager;
            // A failed search leaves instance null, so each later call searches again and logs the
            // error again.
            if (instance == null)
            {
                Debug.LogError("No EditManager found!");
            }
        }

        return instance;
    }

    private bool inEditMode;

    public delegate void EditModeExitedHandler();
    public event EditModeExitedHandler EditModeExited;

    public bool InEditMode { get { return inEditMode; } }

    public void EnterEditMode()
    {
        inEditMode = true;
    }

    public void ExitEditMode()
    {
        inEditMode = false;
        if (EditModeExited != null)
            EditModeExited();
    }
}
