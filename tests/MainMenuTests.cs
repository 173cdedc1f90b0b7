using System.IO;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void ATypedNameBecomesTheActiveProfile()
    {
        Open("MainMenu");
        // With no profile yet, the name setter is shown at start.
        Assert.True(Find("NameSetter").active);

        session.Do("type Bob");

        Assert.Equal(new[] { "Bob" }, SaveGameMaster.GetProfiles());
        Assert.Equal("Bob", SaveGameMaster.GetActiveProfile());
        // The name label puts the profile name under the title text, on a second line.
        Assert.Equal("Cave of\nBob", TextOf("NameLabel"));
        Assert.False(Find("NameSetter").active);
    }

    [Theory]
    [InlineData("", "Invalid name.")]
    [InlineData("B@b", "Invalid name.")]
    [InlineData("Bob", "This name already exists.")]
    public void AnUnacceptableNameIsRefusedWithItsReason(string name, string reason)
    {
        // Bob exists first, so the third case is a duplicate; an empty name and one with @ are
        // refused as invalid.
        SaveGameMaster.CreateProfile("Bob");
        Open("MainMenu");

        session.Do("click NewPlayer");
        session.Do("type " + name);

        Assert.Equal(new[] { reason }, InfoTexts());
        Assert.Equal(new[] { "Bob" }, SaveGameMaster.GetProfiles());
    }

    [Fact]
    public void ChoosingAProfileLoadsItsSavedDataAndNoneOfTheOthers()
    {
        SaveGameMaster.CreateProfile("Ann");
        // Bob has a save that marks cave 1 as entered and holds a gem count of 40. Ann has none,
        // so her values must return to their defaults after Bob's were loaded.
        WriteSave("Bob", "SaveDataContainer", "daysToFinishCave=\"\" isInCave=\"true,false,false,false\"");
        WriteSave("Bob", "AchievementManager", "gemsCollected=\"40\"");
        SaveGameMaster.SetActiveProfile("Ann");
        Open("MainMenu");
        Assert.False(SaveDataContainer.Instance.InCave1);

        session.Do("click ChangePlayer");
        session.Do("select Bob");
        session.Do("click PlayerChooser/Play");

        Assert.Equal("Bob", SaveGameMaster.GetActiveProfile());
        Assert.Equal("Cave of\nBob", TextOf("NameLabel"));
        Assert.True(SaveDataContainer.Instance.InCave1);
        Assert.Equal(40, AchievementManager.GetInstance().GemsCollected);

        session.Do("click ChangePlayer");
        session.Do("select Ann");
        session.Do("click PlayerChooser/Play");

        // Switching back to Ann must not keep Bob's values in the shared instances.
        Assert.False(SaveDataContainer.Instance.InCave1);
        Assert.Equal(0, AchievementManager.GetInstance().GemsCollected);
    }

    [Fact]
    public void DeletingAProfileRemovesItsDataAndChoosesTheFirstLeft()
    {
        SaveGameMaster.CreateProfile("Ann");
        WriteSave("Bob", "SaveDataContainer", "lastCave=\"2\"");
        SaveGameMaster.SetActiveProfile("Bob");
        Open("MainMenu");

        session.Do("click ChangePlayer");
        session.Do("select Bob");
        session.Do("click PlayerChooser/Delete");

        Assert.Equal("Delete Bob?", TextOf("DeleteDialog/Text"));
        // The dialog holds the question in two word orders, and the reversed one is hidden.
        Assert.Equal("Bob delete?", TextOf("DeleteDialog/TextReversed"));
        Assert.False(Find("DeleteDialog/TextReversed").GetComponent<MeshRenderer>().enabled);

        session.Do("click DeleteDialog/Yes");

        // Bob's folder is gone, and Ann, the only profile left, becomes active.
        Assert.Equal(new[] { "Ann" }, SaveGameMaster.GetProfiles());
        Assert.False(Directory.Exists(SaveGameMaster.GetProfileFolder("Bob")));
        Assert.Equal("Cave of\nAnn", TextOf("NameLabel"));
        Assert.False(Find("DeleteDialog").active);
    }

    [Fact]
    public void DeletingTheLastProfileShowsTheNameSetter()
    {
        SaveGameMaster.CreateProfile("Bob");
        Open("MainMenu");
        Assert.False(Find("NameSetter").active);

        session.Do("click ChangePlayer");
        session.Do("select Bob");
        session.Do("click PlayerChooser/Delete");
        session.Do("click DeleteDialog/Yes");

        Assert.Empty(SaveGameMaster.GetProfiles());
        Assert.True(Find("NameSetter").active);
    }

    [Fact]
    public void StartOpensTheMapOnlyOnceTheProfileHasBeenInCave1()
    {
        SaveGameMaster.CreateProfile("Bob");
        Open("MainMenu");
        session.Do("click Start");

        // Without a save that has been in cave 1, Start asks for the intro scene, which shows in
        // the log, and the loaded level stays MainMenu.
        Assert.Contains(Engine.log, line => line.Contains("'Cinematics_Intro'"));
        Assert.Equal("MainMenu", Application.loadedLevelName);

        // A save that marks cave 1 as entered, written before the scene reopens, makes Start open
        // the map.
        WriteSave("Bob", "SaveDataContainer", "isInCave=\"true,false,false,false\"");
        Open("MainMenu");
        session.Do("click Start");

        Assert.Equal("Map", Application.loadedLevelName);
    }
}
