using UnityEngine;

/// Shows and hides a menu with its transition animations.
public class TransitionScript : MonoBehaviour
{
    private bool isShown = false;

    public bool IsShown
    {
        get { return isShown; }
    }

    public void Show()
    {
        isShown = true;
        animation.Play("transitionShow");
    }

    public void Hide()
    {
        isShown = false;
        animation.Play("transitionHide");
    }
}
