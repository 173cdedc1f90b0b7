/*
 * Shows the expert-time state of one chapter's cave on the map: a medal, a draining bar with a
 * days-left counter, or neither. It refreshes one frame after the save data has loaded and again
 * whenever MapManager raises CaveChangedEvent for this chapter, ignoring other chapters.
 * RefreshVisibility chooses what is shown from the unlock, finish and day counts in
 * SaveDataContainer.
 */
using UnityEngine;
using System.Collections;

public class CaveProgressNew : MonoBehaviour
{

    public GameObject medail;
    public GameObject title;
    public SpriteText numericProgress;
    public ProgressBarFiller progressBar;
    public int chapterIndex = 1;
    public int maxDaysToExpert = 50;

    void Start()
    {
        MapManager.Instance.CaveChangedEvent += CaveChanged;
        SaveGameManager.instance.CallWhenDoneLoading(LoadingDone);
    }

    private void CaveChanged(int index)
    {
        if (index == chapterIndex)
        {
            Refresh();
        }
    }

    void LoadingDone()
    {
        StartCoroutine(LoadingDoneCoroutine());
    }

    IEnumerator LoadingDoneCoroutine()
    {
        yield return 0;	// to make sure that all start methods has been over called

        Refresh();
    }

    public void Refresh()
    {
        RefreshProgresses();
        RefreshVisibility();
    }

    private void RefreshProgresses()
    {
        int daysElapsed = SaveDataContainer.Instance.DaysElapsedInCave(chapterIndex);
        // Share of the expert time left: 20 days of 50 gives 0.6, 60 days gives -0.2; only the
        // counter text is clamped.
        float daysProgress = 1f - (float)daysElapsed / (float)maxDaysToExpert;

        progressBar.SetValueInstantly(1f);
        progressBar.SetValueGradually(daysProgress);

        // Days left out of the limit, held between 0 and the limit: 20 elapsed of 50 shows 30/50,
        // 60 elapsed shows 0/50.
        numericProgress.Text = Mathf.Clamp(maxDaysToExpert - daysElapsed, 0, maxDaysToExpert) + "/" + maxDaysToExpert;
    }

    private void RefreshVisibility()
    {
        bool hasBeenInCave = SaveDataContainer.Instance.IsInCave(chapterIndex);
        bool caveIsUnlocked = hasBeenInCave || SaveDataContainer.Instance.LastCave >= chapterIndex;

        bool caveFinished = SaveDataContainer.Instance.CaveFinished(chapterIndex);
        // The limit is inclusive: finishing in exactly maxDaysToExpert days still earns the medal.
        bool caveFinishedInExpertTime = caveFinished && SaveDataContainer.Instance.DaysToFinishCave(chapterIndex) <= maxDaysToExpert;
        bool caveInExpertTime = SaveDataContainer.Instance.DaysElapsedInCave(chapterIndex) <= maxDaysToExpert;

        if (caveIsUnlocked)
        {
            // A finished cave never shows the bar; an unfinished one shows medal and bar together
            // only while still within the expert days.
            if (caveFinished)
            {
                ShowExpertProgress(false);
                ShowExpertMedail(caveFinishedInExpertTime);
            }
            else
            {
                ShowExpertMedail(caveInExpertTime);
                ShowExpertProgress(caveInExpertTime);
            }
        }
        else
        {
            ShowExpertMedail(false);
            ShowExpertProgress(false);
        }
    }

    private void ShowExpertMedail(bool show)
    {
        medail.SetActiveRecursively(show);
    }

    private void ShowExpertProgress(bool show)
    {
        title.SetActiveRecursively(show);
        numericProgress.gameObject.SetActiveRecursively(show);
        progressBar.gameObject.SetActiveRecursively(show);
    }
}
