/*
 * Starts the Title scene with chosen prefs and checks its panels, sounds, links, quitting and the
 * New and Load game paths into the story. Player.Start saves a bare flag as the int 1 and a
 * "key=value" pair as a string, which the load panel test relies on. Some tests read EventSystem,
 * Application and PlayerPrefs directly after the commands.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>The Title scene, played as a person types.</summary>
public class TitleTests
{
    [Fact]
    public void TheLoadPanelShowsOnlyWhenASaveExists()
    {
        Assert.False(Player.Start().Shows("button LoadGame"));
        // "Save=1" is stored as a string and a bare "Save" as the int 1, so only the int form
        // shows the load panel.
        Assert.False(Player.Start("Save=1").Shows("button LoadGame"));
        Assert.True(Player.Start("Save").Shows("button LoadGame"));
    }

    [Fact]
    public void NewGameFadesTheTitleThenShowsTheFirstPage()
    {
        // A save on 0405 holding drinks exists, yet NewGame starts at 0001 without the Drinks
        // item.
        Player player = Player.Start("Save", "pageNum=0405", "drinks");
        player.Do("click NewGame", "wait 1");
        // One second into the fade the title is under half visible and its music below 0.2.
        // NewGame is covered by then and can't be clicked again.
        Assert.True(player.Number("group Title: alpha") < 0.5f);
        Assert.True(player.Number("sound musicTitle:") < 0.2f);
        Assert.Equal(new[] { "NewGame is covered" }, player.Do("click NewGame"));
        player.Do("wait 4");
        player.AssertPage("0001");
        Assert.Null(player.Line("button Drinks"));
    }

    [Fact]
    public void LoadGameShowsTheSavedPageFlagsItemsAndSettings()
    {
        Player player = Player.LoadGame("0402", "drinks", "visited0401", "fullscreenOn");
        player.AssertPage("0402");
        Assert.True(player.Shows("button Drinks"));
        Assert.True(saveLoadGame.fullscreenOn);
    }

    [Fact]
    public void ThePanelsOpenWithTheClickSoundAndClose()
    {
        Player player = Player.Start();
        Assert.Contains("sound click plays clickClip at volume 0.50", player.Do("click Credits"));
        Assert.Contains("sound click plays clickClip at volume 0.50", player.Do("click About"));
        // Credits and About each add a Back button, and one Back click closes both.
        Assert.Equal(2, player.Screen.Count(line => line == "button Back"));
        player.Do("click Back");
        Assert.Null(player.Line("button Back"));
        player.Do("click Sound");
        Assert.True(player.Shows("button MuteAll"));
        player.Do("click Close");
        Assert.Null(player.Line("button MuteAll"));
    }

    [Fact]
    public void TheSoundBarsSetTheVolumesAndMuteAllTogglesThem()
    {
        Player player = Player.Start();
        Assert.True(player.Shows("sound musicTitle: musicTitle at volume 0.33"));
        Assert.True(player.Shows("sound ambiTitle: ambiTitle at volume 0.35"));
        player.Do("click Sound", "click MuteAll");
        Assert.True(player.Shows("scrollbar soundBarSFX: 0.00"));
        Assert.True(player.Shows("sound musicTitle: musicTitle at volume 0.00"));
        player.Do("click MuteAll");
        Assert.True(player.Shows("sound musicTitle: musicTitle at volume 0.33"));

        // A bar pressed after muting clears the mute, so MuteAll then mutes again.
        player.Do("click MuteAll", "slide soundBarMusic 1");
        Assert.True(player.Shows("sound musicTitle: musicTitle at volume 0.65"));
        player.Do("click MuteAll");
        Assert.True(player.Shows("scrollbar soundBarMusic: 0.00"));
    }

    [Fact]
    public void HoveringALinkChoosesTheAddressThatItsClickOpens()
    {
        Player player = Player.Start();
        player.Do("hover Twitter");
        Assert.True(player.Shows("field LinkInputField: https://twitter.com/ExampleStudio"));
        // The address picked on hover stays after leaving, so the click opens the second hovered
        // link and not the first.
        player.Do("hover Facebook", "leave Facebook", "click Facebook");
        Assert.True(player.Shows("opened https://www.facebook.com/ExampleStudio/"));
        Assert.False(player.Shows("opened https://twitter.com/ExampleStudio"));
    }

    [Fact]
    public void QuitEndsTheProgramAndKeepsTheSave()
    {
        Player player = Player.Start("Save", "pageNum=0402");
        player.Do("click Quit");
        // Quit only sets the request flag, and the reread prefs file still holds the saved page.
        Assert.True(Application.quitRequested);
        // Read again from their file, as the next run of the program does.
        PlayerPrefs.path = PlayerPrefs.path;
        Assert.Equal("0402", PlayerPrefs.GetString("pageNum"));
    }

    [Fact]
    public void ButtonsPlayTheHoverSoundAndDropTheSelectionOnLeaving()
    {
        Player player = Player.Start();
        Assert.Contains("sound hover plays hoverSound at volume 0.50", player.Do("hover Sound"));
        player.Do("click Sound");
        // Leaving clears the selection that the click made.
        Assert.Equal("Sound", EventSystem.current.currentSelectedGameObject.name);
        player.Do("leave Sound");
        Assert.Null(EventSystem.current.currentSelectedGameObject);
        // Both the title font and the built-in Arial have point filtering on their textures.
        Assert.Equal(FilterMode.Point, Resources.Load<Font>("Fonts/TitleFont").material.mainTexture.filterMode);
        Assert.Equal(FilterMode.Point, Resources.GetBuiltinResource<Font>("Arial.ttf").material.mainTexture.filterMode);
    }
}
