using UnityEngine;

/// Shows and hides a menu's panel.
public class TransitionScript : MonoBehaviour
{
    public GameObject panel;

    private bool isShown = false;

    public bool IsShown
    {
        get { return isShown; }
    }

    public void Show()
    {
        isShown = true;
        panel.SetActiveRecursively(true);
    }

    public void Hide()
    {
        isShown = false;
        panel.SetActiveRecursively(false);
    }
}
