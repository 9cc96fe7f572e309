/*
 * Each test loads a saved page with chosen flags through Player.LoadGame, drives the scene with
 * typed commands through Do, and reads the rendered screen. Shows needs an exact line, while Line
 * returns the first line with a given prefix or null, so absence is tested with Assert.Null.
 * AssertPage checks the story text and also fails if any printed line so far began with "error".
 * Player restores all static fields and gives each test its own prefs file, so tests do not share
 * state. Some tests also read saveLoadGame and PlayerPrefs directly after the commands.
 */
using System.Linq;
using Xunit;

/// <summary>The GameScene, played as a person types.</summary>
public class GameSceneTests
{
    [Fact]
    public void AnItemShowsWhileHeldFlashesWhereItCanBeUsedAndMovesTheStory()
    {
        // The drinks flag makes the Drinks item held on page 0402, so its flash shows as soon as
        // the game loads. Hovering shows its name in the hover box. Clicking it moves the story to
        // 0407 and removes both the item button and the hover text.
        Player player = Player.LoadGame("0402", "drinks");
        Assert.True(player.Shows("image drinksFlash: drinksFlash"));
        player.Do("hover Drinks");
        Assert.True(player.Shows("text hoverBoxText: Drinks"));
        player.Do("click Drinks");
        player.AssertPage("0407");
        Assert.Null(player.Line("button Drinks"));
        Assert.Null(player.Line("text hoverBoxText"));
    }

    [Fact]
    public void CloseUpItemsToggleTheirImageAwayFromTheirPages()
    {
        // Neither flag gives page 0101 a flash for QuizTips, so only the close-ups are tested.
        // Opening one close-up hides the other, a second click on the same item closes it, and the
        // page stays 0101 throughout.
        Player player = Player.LoadGame("0101", "quizTips", "moonPoem");
        Assert.Null(player.Line("image quizTipsFlash"));
        player.Do("click QuizTips");
        Assert.True(player.Shows("image QuizTipsIMG: Images/Items/FGQuizTips"));
        player.Do("click MoonPoem");
        Assert.True(player.Shows("image MoonPoemIMG: Images/Items/FGMoonPoem"));
        Assert.Null(player.Line("image QuizTipsIMG"));
        player.Do("click MoonPoem");
        Assert.Null(player.Line("image MoonPoemIMG"));
        player.AssertPage("0101");
    }

    [Fact]
    public void TheQuizSheetOffersTheAnswersOfTheSheetsFound()
    {
        // With only financeAnswers found, q2a4 is offered but q2a3 and PharmAns are not, so the
        // sheet lists only the answers of sheets the player holds.
        Player player = Player.LoadGame("1901", "quizSheet", "financeAnswers");
        player.Do("click QuizSheet");
        Assert.True(player.Shows("button q2a4"));
        Assert.Null(player.Line("button q2a3"));
        Assert.Null(player.Line("button PharmAns"));
        // This set uses q2a4 rather than the q2a3 of the next test. It still ticks and still lets
        // choice1 move on, but to 1902 instead of 1903.
        player.Do("click q1a2", "click q2a4", "click q3a3");
        Assert.True(player.Shows("image q2a4Tick: q2a4Tick"));
        player.Do("click QuizSheet", "click choice1");
        player.AssertPage("1902");
    }

    [Fact]
    public void AllThreeRightAnswersTurnPage1902Into1903()
    {
        // The four flags together open every answer. q1a2, q2a3 and q3a3 then turn the same choice
        // into page 1903 and unlock the medal.
        Player player = Player.LoadGame("1901", "quizSheet", "financeAnswers", "pharmacyAnswers", "securityAnswers");
        player.Do("click QuizSheet", "click q1a2", "click q2a3", "click q3a3", "click QuizSheet", "click choice1");
        player.AssertPage("1903");
        Assert.True(player.Shows("medal 60775 unlocked"));
    }

    [Fact]
    public void TheSafeOpensToNacl()
    {
        Player player = Player.LoadGame("1106");
        // Repeated presses of one key stay in one slot. Three Safe6, one Safe1, two Safe2 and one
        // Safe6 fill the four slots that the next assert reads.
        player.Do("click Safe6", "click Safe6", "click Safe6", "click Safe1", "click Safe2", "click Safe2", "click Safe6");
        // A line such as "text inputText1: N" splits on spaces into "text", "inputText1:" and the
        // letter, so index 2 is the slot's content. Slots 1 to 4 are read in order.
        Assert.Equal(new[] { "N", "A", "C", "L" }, Enumerable.Range(1, 4).Select(slot => player.Line("text inputText" + slot).Split(' ')[2]));
        // The page moves on to 1109 only after this wait, not at the fourth letter.
        player.Do("wait 2.5");
        player.AssertPage("1109");
        Assert.True(player.Shows("button Tiriaea"));
    }

    [Fact]
    public void TheSafeSendsSaltToItsPageAndMovesOnWhenAKeyLightGoesOut()
    {
        Player player = Player.LoadGame("1106");
        // This sequence ends with a 1.2 s pause and sends the safe to page 1107 instead of 1109.
        player.Do("click Safe8", "click Safe8", "click Safe1", "click Safe6", "click Safe8", "click Safe8", "click Safe8", "wait 1.2");
        player.AssertPage("1107");
        // Two Safe2 presses separated by a 1.1 s wait fill two slots with B, so a pause that long
        // ends a letter. SafeStar then clears the input back to "-".
        player.Do("wait 1.2", "click Safe2", "wait 1.1", "click Safe2");
        Assert.True(player.Shows("text inputText1: B"));
        Assert.True(player.Shows("text inputText2: B"));
        player.Do("click SafeStar");
        Assert.True(player.Shows("text inputText1: -"));
    }

    [Fact]
    public void TheCabinetOpensTo1432AndTakesOneGuess()
    {
        Player player = Player.LoadGame("2504");
        // The keys 1, 4, 3, 2 and then Enter open the cabinet, landing on 2506 after the wait.
        player.Do("click Cabinet1", "click Cabinet4", "click Cabinet3", "click Cabinet2", "click Enter", "wait 2.5");
        player.AssertPage("2506");

        // A fresh start is needed because a wrong guess takes the page to 2505. There the keys are
        // covered, as the reply to the next click shows.
        player = Player.LoadGame("2504");
        player.Do("click Cabinet9", "click Enter");
        player.AssertPage("2505");
        Assert.Equal(new[] { "Cabinet1 is covered" }, player.Do("click Cabinet1"));
    }

    [Fact]
    public void TheClockOpensAtTheThirtyFirstOfOctoberAtTwelve()
    {
        Player player = Player.LoadGame("2408");
        // Nine MonthUp clicks, one DayDown and three HandRight clicks set the clock. The three
        // screen checks confirm the setting before the wait that moves to 2409.
        player.Do(Enumerable.Repeat("click MonthUp", 9).Concat(new[] { "click DayDown", "click HandRight", "click HandRight", "click HandRight" }).ToArray());
        Assert.True(player.Shows("text monthNumber: 10"));
        Assert.True(player.Shows("text dayNumber: 31"));
        Assert.True(player.Shows("text hourNumber: 12"));
        player.Do("wait 2.5");
        player.AssertPage("2409");
        Assert.True(player.Shows("medal 60778 unlocked"));
    }

    [Fact]
    public void TheJukeboxClicksThenPlaysTheTrackAcrossThePub()
    {
        Player player = Player.LoadGame("0404");
        // After one click the button can't be clicked again and the click effect plays at full
        // volume. After the wait and choice2, page 0405 plays the track at 0.33 and the click
        // effect is gone.
        player.Do("click Reverie");
        Assert.True(player.Shows("button Reverie (can't be clicked)"));
        Assert.True(player.Shows("sound jukeboxBtnClickFX: jukeboxClick at volume 1.00"));
        player.Do("wait 6", "click choice2");
        player.AssertPage("0405");
        // Equal rather than Shows pins the whole line, including the track name and volume.
        Assert.Equal("sound jukeboxAudio: SoundMusicBunny/PaganCrossJukebox1 at volume 0.33", player.Line("sound jukeboxAudio"));
        Assert.Null(player.Line("sound jukeboxBtnClickFX"));
    }

    [Fact]
    public void EachPagePlaysItsMusicAmbienceAndEffects()
    {
        // Four pages are each loaded from a fresh start. They check ambience carried in, music and
        // ambience on arrival, effects timed after loading, and an effect played after a choice.
        Player player = Player.LoadGame("0807");
        Assert.NotNull(player.Line("sound shopsAmbi: SoundAmbiBunny/ShopRadio&Typing"));
        player.Do("click choice1", "wait 10");
        player.AssertPage("0901");
        Assert.True(player.Shows("sound shops: SoundMusicBunny/PrincessHauntedShops at volume 0.32"));
        Assert.True(player.Shows("sound dryCleanersAmbi: SoundAmbiBunny/DryCleanersAmbience at volume 0.35"));
        // Arriving on 0901 stops the shops ambience of the page left behind.
        Assert.Null(player.Line("sound shopsAmbi"));

        player = Player.LoadGame("0301");
        // On 0301 the double gunshot has played by 4.1 s, while the single one appears only by 9.1
        // s.
        player.Do("wait 4.1");
        Assert.NotNull(player.Line("sound doubleGunshot"));
        Assert.Null(player.Line("sound singleGunshot"));
        player.Do("wait 5");
        Assert.NotNull(player.Line("sound singleGunshot"));

        Assert.NotNull(Player.LoadGame("1905").Line("sound carAmbi: SoundAmbiBunny/FXCarEngine"));

        player = Player.LoadGame("1903");
        player.Do("click choice1", "wait 5");
        Assert.NotNull(player.Line("sound carDoor: SoundFXBunny/FXCarDoor"));
    }

    [Fact]
    public void ADeathPageFadesToTheDeathImageAndTheNextPageRestoresTheSound()
    {
        // The choice leads through a 12 s fade, after which the death image is fully opaque and
        // the ambience is at zero. Choosing again leads back to 0701, drops the image and restores
        // the music and ambience to their levels.
        Player player = Player.LoadGame("0702");
        player.Do("click choice1", "wait 12");
        player.AssertPage("0703");
        Assert.True(player.Shows("group DeathIMG: alpha 1.00"));
        Assert.True(player.Shows("sound outsideAmbi: SoundAmbiBunny/OutsideAmbience at volume 0.00"));
        player.Do("click choice1");
        player.AssertPage("0701");
        Assert.Null(player.Line("group DeathIMG"));
        Assert.True(player.Shows("sound outdoors: SoundMusicBunny/OppressiveAmbienceOutdoors at volume 0.33"));
        Assert.True(player.Shows("sound outsideAmbi: SoundAmbiBunny/OutsideAmbience at volume 0.35"));
    }

    [Fact]
    public void TimedPagesChangeTheirPicturesAsTimePasses()
    {
        // Timed pages are sampled at points in their timelines. The fg image after 0901's choice
        // is absent at first, shows by 0.3 s and is gone again by 1.5 s.
        Player player = Player.LoadGame("0001");
        player.Do("click choice1", "wait 1.5");
        Assert.True(player.Shows("group CanvasOzzyIntro: alpha 1.00"));
        Assert.NotNull(player.Line("sound swoosh"));

        player = Player.LoadGame("0901");
        player.Do("click choice1");
        Assert.Null(player.Line("image fg"));
        player.Do("wait 0.3");
        Assert.True(player.Shows("image fg: Images/BG/BGDryCleanersDark"));
        player.Do("wait 1.2");
        Assert.Null(player.Line("image fg"));

        player = Player.LoadGame("1903");
        player.Do("click choice1", "wait 5");
        Assert.True(player.Shows("image bg: Images/BG/BGCarDoor1"));

        player = Player.LoadGame("2702");
        player.Do("click choice1");
        Assert.True(player.Shows("image dollL: Images/Dolls/FGDollL"));
    }

    [Fact]
    public void ThePauseMenuOpensTheSoundSettingsAndCreditsAndLeavesForTheTitle()
    {
        Player player = Player.LoadGame("0101");
        // MuteAll from the pause menu's sound settings silences the page music, and ExitToMenu is
        // hidden while the sound panel is open.
        player.Do("click Settings", "click SoundSettings", "click MuteAll");
        Assert.True(player.Shows("sound outdoors: SoundMusicBunny/OppressiveAmbienceOutdoors at volume 0.00"));
        Assert.Null(player.Line("button ExitToMenu"));
        player.Do("click Back", "click Credits");
        Assert.True(player.Shows("button CloseCredits"));
        player.Do("click CloseCredits", "click Resume");
        Assert.Null(player.Line("button Resume"));
        // The mute carries over to the title, where the title music starts at volume 0.
        player.Do("click Settings", "click ExitToMenu");
        Assert.True(player.Shows("button LoadGame"));
        Assert.True(player.Shows("sound musicTitle: musicTitle at volume 0.00"));
    }

    [Fact]
    public void ThePauseMenuHoldsThePageUntilItIsClosed()
    {
        // While the pause menu is open, a click on choice1 only reports that it is covered and the
        // page stays. After Resume the same click reaches 0002.
        Player player = Player.LoadGame("0001");
        player.Do("click Settings");
        Assert.Equal(new[] { "choice1 is covered" }, player.Do("click choice1"));
        player.Do("click Resume", "click choice1");
        player.AssertPage("0002");
    }

    [Fact]
    public void ThePauseMenusFullscreenFlipsTheSavedFlagAndTheScreen()
    {
        Player player = Player.LoadGame("0101");
        // After one click the static flag reads true and the screen line reports Windowed
        // 1024x576. A second click reverses both.
        player.Do("click Settings", "click Fullscreen");
        Assert.True(saveLoadGame.fullscreenOn);
        Assert.True(player.Shows("screen: Windowed 1024x576"));
        player.Do("click Fullscreen");
        Assert.False(saveLoadGame.fullscreenOn);
        Assert.True(player.Shows("screen: FullScreenWindow 1920x1080"));
        // A third click sets the flag again. Quitting writes it and the page to the prefs file,
        // and the reread file shows both.
        player.Do("click Fullscreen", "quit");
        // Read again from their file, as the next run of the program does.
        UnityEngine.PlayerPrefs.path = UnityEngine.PlayerPrefs.path;
        Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("fullscreenOn"));
        Assert.Equal("0101", UnityEngine.PlayerPrefs.GetString("pageNum"));
    }

    [Fact]
    public void MedalsUnlockOnTheirPages()
    {
        // The medal is not unlocked on 2304 itself, only on arriving at 2305. Loading straight
        // onto 0401 also unlocks that page's medal.
        Player player = Player.LoadGame("2304");
        Assert.False(player.Shows("medal 60776 unlocked"));
        player.Do("click choice1");
        player.AssertPage("2305");
        Assert.True(player.Shows("medal 60776 unlocked"));
        Assert.True(Player.LoadGame("0401").Shows("medal 60772 unlocked"));
    }

    [Fact]
    public void TheEndShowsTheEndImageAndHidesTheScene()
    {
        Player player = Player.LoadGame("3501");
        // The end hides the story text and background and saves "END." as the page.
        player.Do("click choice1");
        Assert.True(player.Shows("image endIMG: Images/BG/Intro1"));
        Assert.Null(player.Line("text storyText"));
        Assert.Null(player.Line("image bg"));
        Assert.Equal("END.", UnityEngine.PlayerPrefs.GetString("pageNum"));
    }

    [Fact]
    public void TheTestingButtonsGiveItemsAndShowTheLocks()
    {
        Player player = Player.LoadGame("0101");
        // CHEATdrinks sets the drinks flag on 0101, so the next page already shows the Drinks
        // item. cheatClock brings up the clock's MonthUp button.
        player.Do("click CHEATdrinks", "click choice1");
        Assert.True(player.Shows("button Drinks"));
        player.Do("click cheatClock");
        Assert.True(player.Shows("button MonthUp"));
    }

    [Fact]
    public void TheBigRedButtonGoesToPage3306()
    {
        // Clicking the button moves to 3306, removes the button and unlocks its medal.
        Player player = Player.LoadGame("3305");
        player.Do("click BigRedButton");
        player.AssertPage("3306");
        Assert.Null(player.Line("button BigRedButton"));
        Assert.True(player.Shows("medal 60780 unlocked"));
    }

    [Fact]
    public void TheScrollHintShowsOnTheCreditsUntilTheListIsScrolledUp()
    {
        Player player = Player.LoadGame("0101");
        player.Do("click Settings", "click Credits");
        Assert.True(player.Shows("image indicator: indicator"));
        // The hint stays at 0.7 and is gone at 0.4, so it clears somewhere between those two bar
        // positions.
        player.Do("slide CreditsScrollbar 0.7");
        Assert.True(player.Shows("image indicator: indicator"));
        player.Do("slide CreditsScrollbar 0.4");
        Assert.Null(player.Line("image indicator"));
    }
}
