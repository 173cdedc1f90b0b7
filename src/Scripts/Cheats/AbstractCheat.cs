using UnityEngine;

/// <summary>
/// Subclasses react to their key only while Activated is true; it can be switched at runtime.
/// </summary>
public class AbstractCheat : MonoBehaviour
{
    // cheats are on in a development build
    private bool activated = Debug.isDebugBuild;

    public bool Activated
    {
        get
        {
            return activated;
        }
        set
        {
            activated = value;
        }
    }

}
