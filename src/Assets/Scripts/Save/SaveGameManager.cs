using UnityEngine;

/// Loads the active profile's progress when it starts, then calls back the scripts that wait for it.
public class SaveGameManager : MonoBehaviour
{
    public static SaveGameManager instance = null;

    public delegate void LoadingDoneHandler();
    private event LoadingDoneHandler LoadingDone;

    private bool doneLoading = false;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        string profile = SaveGameMaster.GetActiveProfile();
        if (profile != null)
            SaveDataContainer.Instance.GetComponent<GameDataSaver>().Load(profile, 0, string.Empty);

        doneLoading = true;
        if (LoadingDone != null)
            LoadingDone();
    }

    public void CallWhenDoneLoading(LoadingDoneHandler callback)
    {
        if (doneLoading)
            callback();
        else
            LoadingDone += callback;
    }
}
