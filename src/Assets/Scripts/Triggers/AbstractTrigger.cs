using UnityEngine;

/// A trigger tells the actions on its object to go on or off; a deactivated trigger no longer fires by itself.
public abstract class AbstractTrigger : MonoBehaviour
{
    public bool deactivated = false;

    public void SendTriggerOnManually()
    {
        foreach (AbstractAction action in GetComponents<AbstractAction>())
            action.TriggerOn();
    }

    public void SendTriggerOffManually()
    {
        foreach (AbstractAction action in GetComponents<AbstractAction>())
            action.TriggerOff();
    }
}
