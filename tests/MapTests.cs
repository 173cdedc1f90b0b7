using UnityEngine;
using Xunit;

public class MapTests : GameTest
{
    private void OpenMap(string progress)
    {
        WriteSave("Bob", "SaveDataContainer", progress);
        Open("Map");
    }

    private static bool Deactivated(string caveButton)
    {
        // A button counts as deactivated only when both its click trigger and its hover trigger
        // are.
        return Find(caveButton).GetComponent<OnClickTrigger>().deactivated && Find(caveButton).GetComponent<OnHoverTrigger>().deactivated;
    }

    private static float BarOf(string path)
    {
        return Find(path).GetComponent<UIProgressBar>().Value;
    }

    [Fact]
    public void OnlyTheCavesBeenInOrUpToTheLastCaveCanBeClicked()
    {
        // Cave 1 is within lastCave 1 and cave 3 was entered, so buttons 1 and 3 are clickable and
        // buttons 2 and 4 are not.
        OpenMap("isInCave=\"false,false,true,false\" lastCave=\"1\"");

        Assert.False(Deactivated("CaveButtons/CaveButton1"));
        Assert.True(Deactivated("CaveButtons/CaveButton2"));
        Assert.False(Deactivated("CaveButtons/CaveButton3"));
        Assert.True(Deactivated("CaveButtons/CaveButton4"));
    }

    [Fact]
    public void CaveProgressFillsTheProgressAndExpertBarsOfUnlockedCaves()
    {
        OpenMap("isInCave=\"true,false,true,false\" progressInCave=\"0.5,0,0,0\" daysElapsedInCave=\"10,0,60,0\"");
        // The wait gives the bars time to fill.
        session.Do("wait 2");

        Assert.Equal(0.5f, BarOf("CaveProgress1/Progress"), 2);
        // 10 of 50 expert days elapsed leaves (50 - 10) / 50 = 0.8 of the expert bar. Cave 3, at
        // 60 days, is past 50, so its bar is 0.
        Assert.Equal(0.8f, BarOf("CaveProgress1/ExpertProgress"), 2);
        Assert.Equal(0f, BarOf("CaveProgress3/ExpertProgress"));
        Assert.False(Find("CaveProgress2/Progress").active);
        Assert.False(Find("CaveProgress2/ExpertProgress").active);
    }

    [Fact]
    public void CaveProgressNewShowsTheMedalAndDaysLeftByFinishedAndExpertTime()
    {
        // 1: finished in expert time, 2: played in expert time, 3: played past it, 4: locked
        OpenMap("isInCave=\"true,true,true,false\" caveFinished=\"true,false,false,false\" daysToFinishCave=\"30,0,0,0\" "
            + "daysElapsedInCave=\"30,12,60,0\" lastCave=\"3\"");

        Assert.True(Find("CaveProgressNew1/Medal").active);
        Assert.False(Find("CaveProgressNew1/DaysLeft").active);
        Assert.True(Find("CaveProgressNew2/Medal").active);
        Assert.True(Find("CaveProgressNew2/DaysLeft").active);
        // 50 expert days less 12 elapsed leaves 38. Cave 3, at 60 days, shows 0 rather than a
        // negative count.
        Assert.Equal("38/50", TextOf("CaveProgressNew2/DaysLeft"));
        Assert.False(Find("CaveProgressNew3/Medal").active);
        Assert.False(Find("CaveProgressNew3/Bar").active);
        Assert.Equal("0/50", TextOf("CaveProgressNew3/DaysLeft"));
        Assert.False(Find("CaveProgressNew4/Medal").active);
        Assert.False(Find("CaveProgressNew4/Title").active);
    }

    [Fact]
    public void TheMapGuiIsSwitchedOffAndOnWithLockedCavesKeptOff()
    {
        OpenMap("isInCave=\"true,false,false,false\"");

        session.Do("send GUIMapManager DisableGUI");

        Assert.False(Find("PlayButton").GetComponent<UIButton>().controlIsEnabled);
        Assert.False(Find("ReplayChapter1").GetComponent<UIButton>().controlIsEnabled);
        // Disabling the GUI deactivates even the unlocked cave 1 button.
        Assert.True(Deactivated("CaveButtons/CaveButton1"));

        session.Do("send GUIMapManager EnableGUI");

        Assert.True(Find("BackButton").GetComponent<UIButton>().controlIsEnabled);
        Assert.True(Find("ReplayChapter4").GetComponent<UIButton>().controlIsEnabled);
        Assert.False(Deactivated("CaveButtons/CaveButton1"));
        // Enabling brings cave 1 back, while cave 2, never entered, stays off.
        Assert.True(Deactivated("CaveButtons/CaveButton2"));
    }

    [Fact]
    public void MapMusicTakesTheMasterVolumeAndPlaysTheTracksInOrder()
    {
        Settings.Instance.MasterVolume = 0.5f;
        OpenMap("isInCave=\"true,false,false,false\"");
        AudioSource music = Find("AudioMap").GetComponent<AudioSource>();

        Assert.Equal(0.5f, AudioListener.volume);
        Assert.Equal("Map theme 1", music.clip.name);

        // After 31 seconds the second track has started and is playing.
        session.Do("wait 31");

        Assert.Equal("Map theme 2", music.clip.name);
        Assert.True(music.isPlaying);
    }
}
