/// A trigger that is on while the pointer is over its object.
public class OnHoverTrigger : AbstractTrigger
{
    private void OnMouseEnter()
    {
        if (!deactivated)
            SendTriggerOnManually();
    }

    private void OnMouseExit()
    {
        if (!deactivated)
            SendTriggerOffManually();
    }
}
