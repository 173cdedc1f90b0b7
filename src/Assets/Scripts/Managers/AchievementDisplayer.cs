/*
 * Shows a popup and plays a sound whenever the AchievementManager reports an achievement. One
 * second after the scene starts, Start attaches one handler to each of the manager's twelve
 * achievement events. Each handler passes its own prefab to ShowAchievement, which spawns it at
 * achievementPosition, plays achievementEarnedSound through this object's audio source and
 * schedules the popup's destruction. Events raised before the handlers are attached are never
 * shown.
 */
using System.Collections;
using UnityEngine;

public class AchievementDisplayer : MonoBehaviour
{
    public AudioClip achievementEarnedSound;
    public GameObject achievementGemsInNightPrefab;
    public GameObject achievementHeroesChainedPrefab;
    public GameObject achievementMoneyInNightPrefab;
    public GameObject achievementGemsCollectedPrefab;
    public GameObject achievementMoneyEarnedPrefab;
    public GameObject achievementNoDragonDeathPrefab;
    public GameObject achievementWormPrefab;
    public GameObject achievementGameCompletedPrefab;
    public GameObject achievementDebrisPrefab;
    public GameObject achievementPopulationPrefab;
    public GameObject achievementTrollKillsPrefab;
    public GameObject achievementJewelsForgedPrefab;

    public Vector3 achievementPosition = Vector3.zero;
    public float achievementShowTime = 3f;
    /// <summary>
    /// Delay in seconds before subscribing; any achievement event raised during this first second
    /// has no handler here and shows nothing.
    /// </summary>
    private float ignoranceTime = 1f;

    private IEnumerator Start()
    {
        // The manager is only looked up after the wait, so it must exist in the scene by then.
        yield return new WaitForSeconds(ignoranceTime);
        
        // GetInstance finds the manager with FindObjectOfType on first use and caches it; if none
        // is found it logs an error and returns null.
        AchievementManager achievementManager = AchievementManager.GetInstance();

        achievementManager.AchievementGemsUsedInNightEarned += ShowGemsInNightAchievement;
        achievementManager.AchievementHeroesChainedInRowEarned += ShowHeroesChainedAchievement;
        achievementManager.AchievementMoneyEarnedInNightEarned += ShowMoneyInNightAchievement;
        achievementManager.AchievementGemsCollectedEarned += ShowGemsCollectedAchievement;
        achievementManager.AchievementMoneyEarnedEarned += ShowMoneyEarnedAchievement;
        achievementManager.AchievementNoDragonDeathInDaysEarned += ShowNoDragonDeathAchievement;
        achievementManager.AchievementWormFoundEarned += ShowWormAchievement;
        achievementManager.AchievementGameCompletedEarned += ShowGameCompletedAchievement;
        achievementManager.AchievementDebrisRemovedEarned += ShowDebrisAchievement;
        achievementManager.AchievementCavePopulationEarned += ShowPopulationAchievement;
        achievementManager.AchievementTrollKillsEarned += ShowTrollKillsAchievement;
        achievementManager.AchievementJewelsForgedEarned += ShowJewelsForgedAchievement;
    }

    private void ShowGemsInNightAchievement()
    {
        ShowAchievement(achievementGemsInNightPrefab);
    }

    private void ShowHeroesChainedAchievement()
    {
        ShowAchievement(achievementHeroesChainedPrefab);
    }

    private void ShowMoneyInNightAchievement()
    {
        ShowAchievement(achievementMoneyInNightPrefab);
    }

    private void ShowGemsCollectedAchievement()
    {
        ShowAchievement(achievementGemsCollectedPrefab);
    }

    private void ShowMoneyEarnedAchievement()
    {
        ShowAchievement(achievementMoneyEarnedPrefab);
    }

    private void ShowNoDragonDeathAchievement()
    {
        ShowAchievement(achievementNoDragonDeathPrefab);
    }

    private void ShowWormAchievement()
    {
        ShowAchievement(achievementWormPrefab);
    }

    private void ShowGameCompletedAchievement()
    {
        ShowAchievement(achievementGameCompletedPrefab);
    }

    private void ShowDebrisAchievement()
    {
        ShowAchievement(achievementDebrisPrefab);
    }

    private void ShowPopulationAchievement()
    {
        ShowAchievement(achievementPopulationPrefab);
    }

    private void ShowTrollKillsAchievement()
    {
        ShowAchievement(achievementTrollKillsPrefab);
    }

    private void ShowJewelsForgedAchievement()
    {
        ShowAchievement(achievementJewelsForgedPrefab);
    }

    private void ShowAchievement(GameObject achievementPrefab)
    {
        // Every popup spawns at the same point with no rotation, so two achievements earned close
        // together overlap on screen.
        GameObject achievement = (GameObject)Instantiate(achievementPrefab, achievementPosition, Quaternion.identity);
        // The clip is reassigned and Play restarts it, so a second achievement within the clip's
        // length cuts off the first sound rather than layering it.
        audio.clip = achievementEarnedSound;
        audio.Play();
        // Delayed destroy: with the default of 3, each popup is removed three seconds after it
        // spawns, whatever else is showing.
        Destroy(achievement, achievementShowTime);
    }
}
