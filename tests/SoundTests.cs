using UnityEngine;
using Xunit;

/// <summary>The mended slips of the sound code.</summary>
public class SoundTests
{
    [Fact]
    public void TheElfsRoomPlaysTheCastleAmbience()
    {
        Player player = Player.LoadGame("3001");
        Assert.NotNull(player.Line("sound castleAmbi: SoundAmbiBunny/AmbiCastle"));
    }

    [Fact]
    public void AfterADeathTheAmbienceTakesItsOwnLevel()
    {
        Player player = Player.LoadGame("0702");
        player.Do("click Settings", "click SoundSettings", "slide soundBarMusic 0", "click Back", "click Resume");
        player.Do("click choice1", "wait 1", "click choice1");
        player.AssertPage("0701");
        Assert.True(player.Shows("sound outsideAmbi: SoundAmbiBunny/OutsideAmbience at volume 0.32"));
        Assert.True(player.Shows("sound outdoors: SoundMusicBunny/OppressiveAmbienceOutdoors at volume 0.00"));
    }

    [Fact]
    public void TheMoonPoemsItemSoundPlaysOnceAGame()
    {
        Player player = Player.LoadGame("2401");
        player.Do("click choice1");
        Assert.NotNull(player.Line("sound item: SoundFXBunny/FXItem"));
        player.Do("click Settings", "click ExitToMenu", "click NewGame", "wait 5", "click Settings", "click ExitToMenu");
        // The new game brought to 2401 again, as a game saved there.
        PlayerPrefs.SetString("pageNum", "2401");
        player.Do("click LoadGame", "wait 5", "click choice1");
        player.AssertPage("2402");
        Assert.NotNull(player.Line("sound item: SoundFXBunny/FXItem"));
    }
}
