/// A trigger that only the scripts fire, through SendTriggerOnManually and SendTriggerOffManually.
public class ManualTrigger : AbstractTrigger
{
}
