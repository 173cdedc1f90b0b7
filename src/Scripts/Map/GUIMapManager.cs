/*
 * Switches the map's interactive controls on or off together: play and back buttons, four
 * replay-chapter buttons and four cave buttons. Instance finds the component in the scene or
 * creates an empty one, without keeping it across scene loads.
 */
using UnityEngine;

public class GUIMapManager : MonoBehaviour
{

    public UIButton playButton;
    public UIButton backButton;

    public ReplayChapterButton replayChapter1;
    public ReplayChapterButton replayChapter2;
    public ReplayChapterButton replayChapter3;
    public ReplayChapterButton replayChapter4;

    public GameObject caveButton1;
    public GameObject caveButton2;
    public GameObject caveButton3;
    public GameObject caveButton4;

    public CaveButtons caveButtons;

    private static GUIMapManager instance = null;

    public static GUIMapManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(GUIMapManager)) as GUIMapManager;
                if (instance == null)
                {
                    if (Application.isEditor && !Application.isPlaying)
                    {
                        Debug.LogError("Could not locate a GUIMapManager object on map. You have to have exactly one GUIMapManager in the scene.");
                    }
                    GameObject obj = new GameObject();
                    obj.name = "GUIMapManager";
                    instance = (GUIMapManager)obj.AddComponent(typeof(GUIMapManager));
                }
            }

            return instance;
        }
    }

    public void EnableGUI()
    {
        SetEnabled(true);
        // SetEnabled(true) clears the deactivated flags of the cave buttons, so the refresh runs
        // afterwards and the lock state read from save data is applied last.
        caveButtons.RefreshCaveButtons();
    }

    public void DisableGUI()
    {
        SetEnabled(false);
    }

    private void SetEnabled(bool enabled)
    {
        playButton.controlIsEnabled = enabled;
        backButton.controlIsEnabled = enabled;

        replayChapter1.SetEnabled(enabled);
        replayChapter2.SetEnabled(enabled);
        replayChapter3.SetEnabled(enabled);
        replayChapter4.SetEnabled(enabled);

        SetEnabledCaveButton(caveButton1, enabled);
        SetEnabledCaveButton(caveButton2, enabled);
        SetEnabledCaveButton(caveButton3, enabled);
        SetEnabledCaveButton(caveButton4, enabled);
    }

    private void SetEnabledCaveButton(GameObject caveButton, bool enabled)
    {
        // Click and hover triggers are set together, matching how CaveButtons locks a cave.
        caveButton.GetComponent<OnClickTrigger>().deactivated = !enabled;
        caveButton.GetComponent<OnHoverTrigger>().deactivated = !enabled;
    }
}
