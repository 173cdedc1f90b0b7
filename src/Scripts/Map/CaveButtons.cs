using UnityEngine;
using System.Collections;

public class CaveButtons : MonoBehaviour
{

    public GameObject caveButton1;
    public GameObject caveButton2;
    public GameObject caveButton3;
    public GameObject caveButton4;

    // Use this for initialization
    void Start()
    {
        // The buttons keep their scene state until the save data has loaded.
        SaveGameManager.instance.CallWhenDoneLoading(LoadingDone);
    }

    void LoadingDone()
    {
        StartCoroutine(LoadingDoneCoroutine());
    }

    IEnumerator LoadingDoneCoroutine()
    {
        yield return 0;	// to make sure that all start methods has been over called

        RefreshCaveButtons();
    }

    public void RefreshCaveButtons()
    {
        RefreshCaveButton(1, caveButton1);
        RefreshCaveButton(2, caveButton2);
        RefreshCaveButton(3, caveButton3);
        RefreshCaveButton(4, caveButton4);
    }

    private void RefreshCaveButton(int chapterIndex, GameObject caveButton)
    {
        OnClickTrigger button = caveButton.GetComponent<OnClickTrigger>();
        OnHoverTrigger hover = caveButton.GetComponent<OnHoverTrigger>();

        bool hasBeenInCave = SaveDataContainer.Instance.IsInCave(chapterIndex);
        // A cave counts as unlocked if it has been visited or if LastCave has reached its chapter.
        bool caveIsUnlocked = hasBeenInCave || SaveDataContainer.Instance.LastCave >= chapterIndex;

        // button needs to know whether caves are unlocked again in order to reset 
        // the cave button into its default state (instead of remaining disabled!)
        hover.SendTriggerOffManually();
        button.deactivated = !caveIsUnlocked;
        hover.deactivated = !caveIsUnlocked;
    }
}
