/// The player's settings.
public class Settings
{
    private static Settings instance = null;

    public static Settings Instance
    {
        get
        {
            if (instance == null)
            {
                // Created on first access rather than found in the scene, so it needs no
                // GameObject and lasts for the whole run.
                instance = new Settings();
            }
            return instance;
        }
    }

    private float masterVolume = 1f;

    public float MasterVolume
    {
        get { return masterVolume; }
        set { masterVolume = value; }
    }
}
