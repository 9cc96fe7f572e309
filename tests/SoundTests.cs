/*
 * Checks that the volume levels chosen by the player and the passing of time govern which sounds
 * play and how loud, as deaths, page moves and scenes change. Each test loads a saved page and
 * reads sound lines, whose last number is the volume.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Music, ambience and effects as pages, deaths and scenes change.</summary>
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
        // The music bar is slid to 0 before the death. Afterwards the music stays silent while the
        // ambience returns to its own 0.35.
        player.Do("click Settings", "click SoundSettings", "slide soundBarMusic 0", "click Back", "click Resume");
        player.Do("click choice1", "wait 12");
        player.AssertPage("0703");
        // The silent music does not stop the death image and the ambience from fading.
        Assert.True(player.Shows("group DeathIMG: alpha 1.00"));
        Assert.True(player.Shows("sound outsideAmbi: SoundAmbiBunny/OutsideAmbience at volume 0.00"));
        player.Do("click choice1");
        player.AssertPage("0701");
        Assert.True(player.Shows("sound outsideAmbi: SoundAmbiBunny/OutsideAmbience at volume 0.35"));
        Assert.True(player.Shows("sound outdoors: SoundMusicBunny/OppressiveAmbienceOutdoors at volume 0.00"));
    }

    [Fact]
    public void TheSoundBarsKeepTheirPlaceFromSceneToScene()
    {
        // The bars start at 0.50. After ExitToMenu the title plays at the same levels as a fresh
        // title, 0.33 and 0.35.
        Player player = Player.LoadGame("0101");
        player.Do("click Settings", "click SoundSettings");
        Assert.True(player.Shows("scrollbar soundBarMusic: 0.50"));
        Assert.True(player.Shows("scrollbar soundBarAmbi: 0.50"));
        player.Do("click Back", "click ExitToMenu");
        Assert.True(player.Shows("sound musicTitle: musicTitle at volume 0.33"));
        Assert.True(player.Shows("sound ambiTitle: ambiTitle at volume 0.35"));
    }

    [Fact]
    public void MuteAllSilencesTheDollsMusic()
    {
        Player player = Player.LoadGame("2702");
        // The wait lets the doll page start its music before the mute is applied.
        player.Do("wait 10", "click Settings", "click SoundSettings", "click MuteAll");
        Assert.True(player.Shows("sound bozo: SoundMusicBunny/BozosFunHousePassage at volume 0.00"));
    }

    [Fact]
    public void TheCastleEffectsStopOnceThePageLeavesTheCastle()
    {
        Player player = Player.LoadGame("3103");
        // Eleven choice1 clicks walk from 3103 to 3301.
        player.Do(Enumerable.Repeat("click choice1", 11).ToArray());
        player.AssertPage("3301");
        // The ramparts play no random effects; a castle pass lasts at most 25 + 100 s.
        for (int second = 0; second < 130; second++)
        {
            // Checking every second, rather than once at the end, catches an effect that starts at
            // any point in the 130 s.
            player.Do("wait 1");
            Assert.Null(player.Line("sound randomFXOneShot"));
        }
    }

    [Fact]
    public void TheMoonPoemsItemSoundPlaysOnceAGame()
    {
        Player player = Player.LoadGame("2401");
        player.Do("click choice1");
        Assert.NotNull(player.Line("sound item: SoundFXBunny/FXItem"));
        // Leaving and starting a new game resets the once-a-game state, so the item sound is
        // expected again on the next pass.
        player.Do("click Settings", "click ExitToMenu", "click NewGame", "wait 5", "click Settings", "click ExitToMenu");
        // The new game brought to 2401 again, as a game saved there.
        PlayerPrefs.SetString("pageNum", "2401");
        player.Do("click LoadGame", "wait 5", "click choice1");
        player.AssertPage("2402");
        Assert.NotNull(player.Line("sound item: SoundFXBunny/FXItem"));
    }
}
