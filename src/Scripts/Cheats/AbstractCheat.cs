using UnityEngine;

public class AbstractCheat : MonoBehaviour
{
    private bool activated = false;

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
