/*
 * Shows two bars for one chapter's cave once the save data has loaded: overall progress, filled
 * from empty, and the expert-time bar, drained from full by the days spent. Both bars are hidden
 * while the cave is locked.
 */
using UnityEngine;
using System.Collections;

public class CaveProgress : MonoBehaviour {

    public ProgressBarFiller caveProgress;
    public ProgressBarFiller expertProgress;
    public int chapterIndex = 1;
    public int maxDaysToExpert = 50;

	void Start () {
        SaveGameManager.instance.CallWhenDoneLoading(LoadingDone);
    }

    void LoadingDone()
    {
        StartCoroutine(LoadingDoneCoroutine());
    }

    IEnumerator LoadingDoneCoroutine()
    {
        yield return 0;	// to make sure that all start methods has been over called

        RefreshProgresses();
        RefreshVisibility();
    }

    private void RefreshProgresses()
    {
        caveProgress.SetValueInstantly(0f);
        caveProgress.SetValueGradually(SaveDataContainer.Instance.ProgressInCave(chapterIndex));
        int daysElapsed = SaveDataContainer.Instance.DaysElapsedInCave(chapterIndex);
        // Share of maxDaysToExpert left: 20 days of 50 gives 0.6; past the limit the value drops
        // below zero and is passed on unclamped.
        float daysProgress = 1f - (float)daysElapsed / (float)maxDaysToExpert;
        expertProgress.SetValueInstantly(1f);
        expertProgress.SetValueGradually(daysProgress);
    }

    private void RefreshVisibility()
    {
        bool hasBeenInCave = SaveDataContainer.Instance.IsInCave(chapterIndex);
        // Unlocked if IsInCave reports this chapter or LastCave is at least chapterIndex.
        bool caveIsUnlocked = hasBeenInCave || SaveDataContainer.Instance.LastCave >= chapterIndex;

        if (caveIsUnlocked)
        {
            caveProgress.gameObject.SetActiveRecursively(true);
            expertProgress.gameObject.SetActiveRecursively(true);
        }
        else
        {
            caveProgress.gameObject.SetActiveRecursively(false);
            expertProgress.gameObject.SetActiveRecursively(false);
        }
    }
}
