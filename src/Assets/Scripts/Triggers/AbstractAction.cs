using UnityEngine;

/// What a trigger sets going on or off.
public abstract class AbstractAction : MonoBehaviour
{
    public abstract void TriggerOn();

    public abstract void TriggerOff();
}
