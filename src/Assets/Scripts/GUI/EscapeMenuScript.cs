/*
 * Opens and closes the pause menu from the Cancel input or from other scripts, but Cancel is
 * ignored while in edit mode. Showing the menu schedules a pause one second later through a
 * coroutine, and the shouldPause flag lets an unpause in the meantime cancel it. Hiding the menu
 * unpauses at once, without the gradual time-scale change.
 */
using UnityEngine;
using System.Collections;

public class EscapeMenuScript : MonoBehaviour
{
    private TransitionScript transition;
    private ManualTrigger triggerPause;
    private ChangeTimeScaleAction timeScaleAction;

    private bool shouldPause;

    private void Start()
    {
        transition = GetComponent<TransitionScript>();
        triggerPause = GetComponent<ManualTrigger>();
        timeScaleAction = GetComponent<ChangeTimeScaleAction>();
    }

    private void Update()
    {
        if (Input.GetButtonDown("Cancel"))
        {
            TryToTriggerMenuButNoInEditMode();
        }
    }

    /// <summary>
    /// Called directly, this toggles the menu without the edit-mode check.
    /// </summary>
    public void TriggerEscapeMenu()
    {
        if (transition.IsShown)
        {
            Unpause();
            transition.Hide();
        }
        else
        {
            transition.Show();
            Pause();
        }
    }

    public void TryToTriggerMenuButNoInEditMode()
    {
        if (!Managers.Objects.EditManager.InEditMode)
        {
            TriggerEscapeMenu();
        }
    }

    private void Pause()
    {
        StartCoroutine(PauseCoroutine());
    }

    private IEnumerator PauseCoroutine()
    {
        shouldPause = true;

        // WaitForSeconds runs on scaled time, so the delay runs while the game is still unpaused.
        yield return new WaitForSeconds(1f);

        // If Unpause cleared the flag during the wait, the pause is skipped.
        if (shouldPause)
        {
            timeScaleAction.changeGradually = true;
            triggerPause.SendTriggerOnManually();
        }
    }

    private void Unpause()
    {
        // Unpausing turns off gradual change first, so time resumes straight away.
        timeScaleAction.changeGradually = false;
        triggerPause.SendTriggerOffManually();

        shouldPause = false;
    }
}
