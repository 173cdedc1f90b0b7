using UnityEngine;

/// The button that plays a chapter again.
public class ReplayChapterButton : MonoBehaviour
{
    public void SetEnabled(bool enabled)
    {
        GetComponent<UIButton>().controlIsEnabled = enabled;
    }
}
