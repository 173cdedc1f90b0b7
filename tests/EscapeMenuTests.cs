using UnityEngine;
using Xunit;

public class EscapeMenuTests : GameTest
{
    /// <summary>
    /// The menu counts as shown only when its TransitionScript reports it and its show animation is
    /// playing.
    /// </summary>
    private static bool MenuShown()
    {
        return Managers.Objects.EscapeMenu.GetComponent<TransitionScript>().IsShown && Find("EscapeMenu").animation.IsPlaying("transitionShow");
    }

    [Fact]
    public void EscapeOpensTheMenuThatPausesTheGameASecondLaterAndBackClosesIt()
    {
        Open("Cave");

        session.Do("key Escape");
        Assert.True(MenuShown());
        // Time still runs at 1 right after Escape and stops only after the wait, so the pause
        // comes with a delay.
        Assert.Equal(1f, Time.timeScale);

        session.Do("wait 2");
        Assert.Equal(0f, Time.timeScale);

        session.Do("click EscapeMenu/Panel/Back");
        Assert.False(MenuShown());
        Assert.Equal(1f, Time.timeScale);

        // once the menu is closed, its action leaves a time scale that other code sets
        Time.timeScale = 0.5f;
        session.Do("wait 1");
        Assert.Equal(0.5f, Time.timeScale);
    }

    [Fact]
    public void EscapeDoesNothingInEditModeButTheBackButtonLeavesEditModeFirst()
    {
        Open("Cave");
        session.Do("click Toolbar/Edit");

        session.Do("key Escape");
        Assert.False(MenuShown());

        // In edit mode the back button ends edit mode and opens the menu in the same click.
        session.Do("click BackButton");
        Assert.False(Managers.Objects.EditManager.InEditMode);
        Assert.True(MenuShown());
    }

    [Fact]
    public void TheMainMenuButtonClosesTheMenuThenLoadsTheMainMenu()
    {
        Open("Cave");
        session.Do("key Escape");

        session.Do("click EscapeMenu/Panel/MainMenu");
        // The scene is still Cave right after the click. The main menu loads only after the 0.6
        // second wait, with the time scale back at 1.
        Assert.Equal("Cave", Application.loadedLevelName);
        session.Do("wait 0.6");

        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TheBackButtonHidesByDayAndShowsByNight()
    {
        Open("Cave");
        Animation back = Find("BackButton").animation;
        Assert.True(back.IsPlaying("backButtonHide"));

        // After 20 seconds the back button's show animation replaces the hide one.
        session.Do("wait 20");

        Assert.True(back.IsPlaying("backButtonShow"));
    }
}
