/// A trigger that a click on its object sets on.
public class OnClickTrigger : AbstractTrigger
{
    private void OnMouseDown()
    {
        if (!deactivated)
            SendTriggerOnManually();
    }
}
