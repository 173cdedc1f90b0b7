/*
 * Checks achievements through the AchievementManager of an opened Cave scene. Setting a counter
 * property past its threshold shows a clone of that achievement, plays the earned sound on the
 * Achievements object and raises the matching event once. The session's waits give the manager
 * simulated time to react before each assertion.
 */
using UnityEngine;
using Xunit;

public class AchievementTests : GameTest
{
    [Fact]
    public void ACounterCrossingItsThresholdShowsItsAchievementForItsTime()
    {
        Open("Cave");
        session.Do("wait 1");
        AchievementManager achievements = AchievementManager.GetInstance();

        // 99 and 100 bracket the threshold: the clone appears only once the counter reaches 100.
        achievements.GemsCollected = 99;
        session.Do("wait 0.1");
        Assert.Null(Find("GemsCollectedAchievement(Clone)"));

        achievements.GemsCollected = 100;
        session.Do("wait 0.1");
        Assert.NotNull(Find("GemsCollectedAchievement(Clone)"));
        AudioSource sound = Find("Achievements").GetComponent<AudioSource>();
        Assert.True(sound.isPlaying);
        Assert.Equal("achievementEarned", sound.clip.name);

        // Three more seconds are enough for the shown achievement to be removed again.
        session.Do("wait 3");
        Assert.Null(Find("GemsCollectedAchievement(Clone)"));
    }

    [Fact]
    public void AnAchievementIsEarnedOnceWhenItsCounterCrossesTheThreshold()
    {
        Open("Cave");
        AchievementManager achievements = AchievementManager.GetInstance();
        int moneyEarned = 0, gemsUsedInNight = 0;
        achievements.AchievementMoneyEarnedEarned += delegate { moneyEarned++; };
        achievements.AchievementGemsUsedInNightEarned += delegate { gemsUsedInNight++; };

        achievements.MoneyEarned = 1000;
        achievements.MoneyEarned = 1500;
        achievements.GemsUsedInNight = 30;
        // Dropping to 0 and going back to 30 crosses the threshold a second time, yet the event
        // count must stay at 1.
        achievements.GemsUsedInNight = 0;
        achievements.GemsUsedInNight = 30;

        Assert.Equal(1, moneyEarned);
        Assert.Equal(1, gemsUsedInNight);
    }
}
