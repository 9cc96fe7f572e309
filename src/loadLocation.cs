/*
 * Swaps the scene's art, location label and timed effects each time the story page changes.
 * changeLocations reads the current page code from loadText.pageNum, clears the three main images
 * and frees unreferenced assets. It then runs a fixed sequence of checks, each comparing the page
 * code, or its two-digit location prefix, against hard-coded lists and loading sprites from
 * Resources paths. Later checks can overwrite what earlier ones set. Delayed changes run as
 * coroutines whose handles are kept so the next page change can stop them, while static flags
 * carry car-image, laundry-light and death-sound state from one page to the next.
 */
using TMPro;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity component holding every image, canvas and overlay object the page art uses, plus the
/// Resources paths for their sprites. The state it keeps between page changes lives in the fields
/// below; the static ones are shared by all instances.
/// </summary>
public class loadLocation : MonoBehaviour
{

    /// <summary>
    /// Label that receives locName. checkBG writes it first and cheakCar writes it again, so the
    /// car pages can override the name chosen from the location prefix.
    /// </summary>
    public TextMeshProUGUI locationName;

    /// <summary>
    /// bg is the background; fg and fg2 are foreground layers. changeLocations clears all three
    /// before each page, so a page that matches no branch shows nothing on that layer.
    /// </summary>
    public Image bg;
    public Image fg;
    public Image fg2;
    /// <summary>
    /// checkEND hides both of these only on the END. page and shows them again on every other page.
    /// </summary>
    public GameObject SceneLowerGameobject;
    public GameObject SceneTopGameobject;
    /// <summary>
    /// death() fades this from alpha 0 to 1; restoreSoundAfterDeath hides it again when the next
    /// non-death page loads.
    /// </summary>
    public CanvasGroup DeathIMG;

    /// <summary>
    /// This and the other DIR strings are Resources.Load paths, relative to a Resources folder and
    /// without a file extension. safelockDIR and FGSafeDIR hold the same path.
    /// </summary>
    private string safelockDIR = "Images/FG/FGSafe";
    public GameObject safelockGameobject;
    public Image safelockIMG;

    private string jukeboxDIR = "Images/Jukebox/JukeboxIMG";
    public GameObject jukeboxGameobject;
    public Image jukeboxIMG;

    private string cabinetlockDIR = "Images/Locks/FGCabinetLock";
    public GameObject cabinetlockGameobject;
    public Image cabinetlockIMG;

    private string clockDIR = "Images/Clock/Clock";
    public GameObject clockGameobject;
    public Image clockIMG;

    /// <summary>
    /// Same path as BGCastleIntroDIR, so the END page reuses the first intro background.
    /// </summary>
    private string endDIR = "Images/BG/Intro1";
    public GameObject ENDGameobject;
    public Image endIMG;

    private string bigRedBtnDIR = "Images/FG/FGConsoleTerminate";
    public GameObject bigRedButtonGameobject;
    public Image bigRedBtnIMG;

    /// <summary>
    /// checkDolls assigns the three doll paths to child indexes 0 (L), 1 (R) and 2 (C) of each doll
    /// group.
    /// </summary>
    private string dollCDIR = "Images/Dolls/FGDollC";
    private string dollRDIR = "Images/Dolls/FGDollR";
    private string dollLDIR = "Images/Dolls/FGDollL";
    public GameObject dollsGameObject;
    public GameObject dollsShake1Gameobject;
    public GameObject dollsShake2Gameobject;
    public GameObject dollsZoomGameobject;

    /// <summary>
    /// Parent of the intro canvases, active only on pages 0002 to 0006. fadeInIntro fades each
    /// CanvasGroup in on its own page, and each matching Image holds the background sprite loaded
    /// for it.
    /// </summary>
    public GameObject introImages;
    public CanvasGroup CanvasOzzyIntro;
    public CanvasGroup CanvasElfIntro;
    public CanvasGroup CanvasKarenIntro;
    public CanvasGroup CanvasFayIntro;
    public CanvasGroup CanvasDirewolvesIntro;
    public Image CanvasBGOzzyIntro;
    public Image CanvasBGElfIntro;
    public Image CanvasBGKarenIntro;
    public Image CanvasBGFayIntro;
    public Image CanvasBGDirewolvesIntro;
    private string CanvasBGOzzyIntroDIR = "Images/BG/Intro2";
    private string CanvasBGElfIntroDIR = "Images/BG/Intro3";
    private string CanvasBGKarenIntroDIR = "Images/BG/Intro4";
    private string CanvasBGFayIntroDIR = "Images/BG/Intro5";
    private string CanvasBGDirewolvesIntroDIR = "Images/BG/Intro6";

    private string FGDaveClaireDIR = "Images/FG/FGDaveClaire";
    private string FGDaveDIR = "Images/FG/FGDave";
    private string FGClaireDIR = "Images/FG/FGClaireBear";
    private string FGRobDIR = "Images/FG/FGBigMadRob";
    private string FGGemmaDIR = "Images/FG/FGGemma";
    private string FGLenSeatDIR = "Images/FG/FGLenSeat";
    private string FGOzzyAsleepDIR = "Images/FG/FGOzzyAsleep";
    private string FGOzzyDIR = "Images/FG/FGOzzy";
    private string FGOzzyDaisyDIR = "Images/FG/FGOzzyDaisy";
    private string FGTezzaDIR = "Images/FG/FGTezza";
    private string FGDaisyChairDIR = "Images/FG/FGDaisyChair";
    private string FGKorovaDIR = "Images/FG/FGKorova";
    private string FGPOAPosterDIR = "Images/FG/FGPSAPoster";
    private string FGDrugPosterDIR = "Images/FG/FGDrugPoster";
    private string FGSafeDIR = "Images/FG/FGSafe";
    private string FGKorovaBananaDIR = "Images/FG/FGKorovaBanana";
    private string FGElfChairDIR = "Images/FG/FGElfChair";
    private string FGElfBarDIR = "Images/FG/FGElfBar";
    private string FGDaisyMermaidDIR = "Images/FG/FGDaisyMermaid";
    private string FGRoublesDIR = "Images/FG/FGRoubles";
    private string FGLenPrisonerSFWDIR = "Images/FG/FGLenPrisonerSFW";
    private string FGConsoleDIR = "Images/FG/FGConsole";
    private string FGQuizSheetDIR = "Images/QuizSheet/FGQuizSheet";
    private string FGFayDIR = "Images/FG/FGFayOkay";
    private string FGFayZombieDIR = "Images/FG/FGFayZombie";
    private string FGDollsDIR = "Images/FG/FGDolls";
    private string FGLenNudeDIR = "Images/FG/FGLenNude";
    private string FGDaisyMadDIR = "Images/FG/FGDaisyMad";
    /// <summary>
    /// Same path as FGLenSeatDIR; checkFG uses both names.
    /// </summary>
    private string FGLenDIR = "Images/FG/FGLenSeat";
    private string FGElfTiedDIR = "Images/FG/FGElfTied";
    private string FGElfNudeDIR = "Images/FG/FGElfNude";
    private string FGDaveClaireDressDIR = "Images/FG/FGDaveClaireDress";
    private string FGMoonPoemDIR = "Images/Items/FGMoonPoem";
    private string FGDireWolvesDIR = "Images/FG/FGDirewolves";
    private string FGDiaryNoteDIR = "Images/Items/FGDiaryNote";

    private string BGCastleIntroDIR = "Images/BG/Intro1";
    private string BGTavernDIR = "Images/BG/BGTavern";
    private string BGShopsDIR = "Images/BG/BGShops";
    private string BGPubLoungeDIR = "Images/BG/BGPubLounge";
    private string BGGamesRoomDIR = "Images/BG/BGGamesRoom";
    private string BGStaffroomDIR = "Images/BG/BGStaffroom";
    private string BGOfficeDIR = "Images/BG/BGOffice";
    private string BGDryCleanersDIR = "Images/BG/BGDryCleaners";
    private string BGPharmacyDIR = "Images/BG/BGPharmacy";
    private string BGDispensaryDIR = "Images/BG/BGDispensary";
    private string BGPubBarDIR = "Images/BG/BGPubBar";
    private string BGDryCleanersDarkDIR = "Images/BG/BGDryCleanersDark";
    private string BGCar1DIR = "Images/BG/BGCarDoor1";
    private string BGCar2DIR = "Images/BG/BGCarDoor2";
    private string BGCar3DIR = "Images/BG/BGCarDoor3";
    private string BGCar4DIR = "Images/BG/BGCarDoor4";
    private string BGCastleNightDIR = "Images/BG/BGCastleNight";
    private string BGKitchenDIR = "Images/BG/BGKitchen";
    private string BGCorridorDIR = "Images/BG/BGCorridor";
    private string BGAntechamberDarkDIR = "Images/BG/BGAntechamberDark";
    private string BGAntechamberLightDIR = "Images/BG/BGAntechamber";
    private string BGParlourDIR = "Images/BG/BGParlour";
    private string BGLabDIR = "Images/BG/BGLab";
    private string BGCellsDIR = "Images/BG/BGCell";
    private string BGDaisyRoomDIR = "Images/BG/BGDaisyRoom";
    private string BGPassageDIR = "Images/BG/BGSecretPassage";
    private string BGLandingDIR = "Images/BG/BGLanding";
    private string BGElfRoomDIR = "Images/BG/BGElfRoom";
    private string BGFayRoomDIR = "Images/BG/BGFayRoom";
    private string BGArmouryDIR = "Images/BG/BGArmoury";
    private string BGRampartsDIR = "Images/BG/BGRamparts";

    /// <summary>
    /// page is the four-character code read from loadText.pageNum at the start of changeLocations,
    /// and loc is its first two characters. locName is the label text and persists between calls,
    /// so a page matching no branch in checkBG keeps the previous name.
    /// </summary>
    private string page;
    private string loc;
    private string locName;
    private soundAmbi soundAmbi;
    private soundFX soundFX;
    private soundMusic soundMusic;
    private safeLock safeLock;
    private lockCombo lockCombo;
    private items items;
    private jukebox jukebox;
    /// <summary>
    /// Handle of the delayed-effect coroutine started for the current page, stopped at the next
    /// changeLocations. For any page code in the starters, at most one of them assigns this field.
    /// lastRoutineDeath keeps death() separate, so pages 2515, 3006 and 3012 can run both a death
    /// fade and a delayed foreground change.
    /// </summary>
    private IEnumerator lastRoutine;
    private IEnumerator lastRoutineDeath;
    /// <summary>
    /// Fade length in seconds for fadeInIntro. counter is that fade's elapsed time; checkBG resets
    /// it to zero and fadeInIntro resets it again.
    /// </summary>
    private float duration = 1.15f;
    private float counter;
    /// <summary>
    /// Last car-door background shown, reused on page 1905. It stays null until car() finishes or a
    /// page from 1906 to 1908 loads.
    /// </summary>
    private Sprite BGLastCar;
    /// <summary>
    /// Static, so these values outlive any one instance for the rest of the run. carImageToLoad
    /// steps the car-door sequence in cheakCar, lightsOn stops the laundry flicker from repeating,
    /// and restoreSoundJustDied marks that a death fade needs undoing.
    /// </summary>
    public static string carImageToLoad;
    public static bool lightsOn;
    public static bool restoreSoundJustDied;
    private AchievementsNewground AchievementsNewground;
    /// <summary>
    /// Finds the sibling components once, before any page change uses them. FindObjectOfType
    /// returns null when no active object of that type exists, and the first call through that
    /// field then throws.
    /// </summary>
    void Awake()
    {
        this.AchievementsNewground = FindObjectOfType<AchievementsNewground>();
        this.soundAmbi = FindObjectOfType<soundAmbi>();
        this.soundFX = FindObjectOfType<soundFX>();
        this.soundMusic = FindObjectOfType<soundMusic>();
        this.safeLock = FindObjectOfType<safeLock>();
        this.lockCombo = FindObjectOfType<lockCombo>();
        this.items = FindObjectOfType<items>();
        this.jukebox = FindObjectOfType<jukebox>();  
    }

    /// <summary>
    /// Waits 0.2 seconds, then raises alpha linearly from 0 to 1 over duration. With duration 1.15,
    /// after 0.575 seconds of frames counter / duration is 0.5, so alpha is 0.5. The last frame
    /// pushes counter past duration, and Mathf.Lerp clamps the fraction so alpha ends at exactly 1.
    /// </summary>
    IEnumerator fadeInIntro(CanvasGroup image)
    {
        // Alpha is not touched during this wait, so the canvas keeps its current alpha until the
        // loop starts.
        yield return new WaitForSeconds(0.2f);
        counter = 0f;
        while (counter < duration)
        {
            counter += Time.deltaTime;
            image.alpha = Mathf.Lerp(0f, 1f, counter / duration);
            yield return null;
        }
    }

    /// <summary>
    /// Entry point for a page change, and the order of calls matters. checkBG sets loc and locName
    /// before laundryLight and cheakCar use or overwrite them. checkFG decides fg visibility before
    /// the page coroutine starters change fg later. Music and ambience are checked before
    /// checkDeath, so death() on the same page fades the newly chosen sources.
    /// </summary>
    public void changeLocations()
    {
        // Dropping the previous page's sprites first means these images no longer reference them
        // when UnloadUnusedAssets runs, and any layer the checks below leave alone stays empty.
        fg.sprite = null;
        fg2.sprite = null;
        bg.sprite = null;
        // Frees assets nothing references any more. Sprites still held by other images, such as
        // the intro backgrounds, can only be freed on a later call, after the checks below clear
        // them.
        Resources.UnloadUnusedAssets();
        page = loadText.pageNum;
        // Stopping both stored coroutines keeps a delayed swap or a death fade from the previous
        // page from firing on top of this one.
        if (lastRoutine != null) StopCoroutine(lastRoutine);
        if (lastRoutineDeath != null) StopCoroutine(lastRoutineDeath);

        soundMusic.checkMusic(page);
        soundAmbi.checkAmbi(page);
        checkBG();
        checkFG();
        checkSafelock();
        checkJukebox();
        checkCabinetlock();
        laundryLight();
        checkDeath();
        checkDolls();
        checkClock();
        cheakCar();
        checkEND();
        page1401();
        page2308();
        page2515();
        page2906();
        page30063012();
        page0301();
        page31053106();
        page3204();
        checkBigRedBtn();

    }


    /// <summary>
    /// Starts the death fade on the listed pages, and on the first ordinary page after one it
    /// restores sound. It then runs the new-game reset for page 2001 and clears the condition flags
    /// tied to each death, so the steps leading to it can be replayed.
    /// </summary>
    public void checkDeath()
    {
        // Runs its body only once after a death page, because it clears restoreSoundJustDied. On
        // pages 0701, 0702, 1001, 1009, 1501 and 1502 the jukebox sounds stay muted. On other
        // pages they are unmuted only when the click source is muted and has a nonzero volume, the
        // same test death() used before muting them.
        void restoreSoundAfterDeath()
        {
            if (restoreSoundJustDied)
            {
                restoreSoundJustDied = false;
                DeathIMG.gameObject.SetActive(false);
                // Each source is restored to its own level setting, because the death fade drove
                // both toward zero.
                soundMusic.currentAudioSouce.volume = soundSettings.soundLevelMusic;
                soundAmbi.currentAudioSouce.volume = soundSettings.soundLevelAmbi;
                if ((page != "0701") && (page != "1009") && (page != "0702") && (page != "1001") && (page != "1501") && (page != "1502"))
                {
                    if ((jukebox.jukeboxBtnClickFX.mute == true) && jukebox.jukeboxBtnClickFX.volume != 0)
                    {
                        jukebox.jukeboxBtnClickFX.mute = false;
                        jukebox.jukeboxAudio.mute = false;
                    }
                }
            }
        }

        // There are fifteen death pages. The handle and flag are set on each one, even when the
        // previous page was also a death page; in that case sound is not restored between the two.
        if ((page == "0703") || (page == "1008") || (page == "1505") || (page == "1902") || (page == "2002") || (page == "2006") || (page == "2007") || (page == "2515") || (page == "2706") || (page == "2707") || (page == "2803") || (page == "2804") || (page == "2905") || (page == "3006") || (page == "3012"))
        {
       
            // The handle is stored so the next changeLocations can stop the fade, and the flag
            // tells the next non-death page to undo it.
            lastRoutineDeath = death();
            StartCoroutine(lastRoutineDeath);
            restoreSoundJustDied = true;       
 
        }
        else
        {
            // Ordinary pages also reach this call; the inner flag check makes it do nothing there.
            restoreSoundAfterDeath();
            StopCoroutine("death");
        }

        // Called on every page change, but it only acts on page 2001.
        loadDartTiriaea();

        // Each group of death pages clears the flags for the steps that led to it. For 2515, the
        // cabinet lock is marked unguessed, its blocking buttons are hidden, and the items and
        // visits on that route are cleared.
        if ((page == "2706") || (page == "2707") || (page == "2803") || (page == "2804"))
        {
            conditions.visited2801 = false;
        }
        else if ((page == "2002") || (page == "2006") || (page == "2007"))
        {
            conditions.visited2004 = false;
            conditions.visited2005 = false;
        }
        else if ((page == "2515"))
        {
            lockCombo.cabinetLockGuessed = false;
            lockCombo.antiClickButtons.SetActive(false);
            conditions.medugalVial = false;
            conditions.armyKnife = false;
            conditions.daisyDiary = false;
            conditions.visited2501 = false;
            conditions.visited2506 = false;
            conditions.visited2510 = false;
            conditions.visited2604 = false;
        }
    }
    /// <summary>
    /// Chooses the background and the location name. Intro pages 0001 to 0008 have their own
    /// checks. All other pages go through one else-if chain where the first match wins, mostly by
    /// the two-digit loc but by exact page where one prefix covers several rooms. A code that
    /// matches nothing leaves bg empty and locName unchanged from the last page.
    /// </summary>
    private void checkBG()
    {
        // Substring(0, 2) throws when page has fewer than two characters. For "END." loc is "EN",
        // which no branch below matches.
        loc = page.Substring(0, 2);
        counter = 0f;

        if (loc == "00") locName = "Arrival";

        //INTRO 
        if ((page == "0002") || (page == "0003") || (page == "0004") || (page == "0005") || (page == "0006")) introImages.SetActive(true);
        else introImages.SetActive(false);

        // The intro backgrounds load only while the first one is null, so moving from 0002 to 0003
        // reuses them instead of loading again.
        if ((page == "0001") || (page == "0002") || (page == "0003") || (page == "0004") || (page == "0005") || (page == "0006"))
        {
            if (CanvasBGOzzyIntro.sprite == null)
            {
                CanvasBGOzzyIntro.sprite = Resources.Load<Sprite>(CanvasBGOzzyIntroDIR);
                CanvasBGElfIntro.sprite = Resources.Load<Sprite>(CanvasBGElfIntroDIR);
                CanvasBGKarenIntro.sprite = Resources.Load<Sprite>(CanvasBGKarenIntroDIR);
                CanvasBGFayIntro.sprite = Resources.Load<Sprite>(CanvasBGFayIntroDIR);
                CanvasBGDirewolvesIntro.sprite = Resources.Load<Sprite>(CanvasBGDirewolvesIntroDIR);
            }
        }
        // Each intro page fades in its own canvas and forces every earlier canvas to full alpha. A
        // panel whose fade was cut short by an early page change therefore still shows fully. For
        // example, page 0004 sets the first two canvases to 1 and fades in the third.
        if (page == "0002")
        {
            lastRoutine = fadeInIntro(CanvasOzzyIntro);
            StartCoroutine(lastRoutine);
        }
        else if (page == "0003")
        {
            CanvasOzzyIntro.alpha = 1f;
            lastRoutine = fadeInIntro(CanvasElfIntro);
            StartCoroutine(lastRoutine);
        }
        else if (page == "0004")
        {
            CanvasOzzyIntro.alpha = 1f;
            CanvasElfIntro.alpha = 1f;
            lastRoutine = fadeInIntro(CanvasKarenIntro);
            StartCoroutine(lastRoutine);
        }
        else if (page == "0005")
        {
            CanvasOzzyIntro.alpha = 1f;
            CanvasElfIntro.alpha = 1f;
            CanvasKarenIntro.alpha = 1f;
            lastRoutine = fadeInIntro(CanvasFayIntro);
            StartCoroutine(lastRoutine);
        }
        else if (page == "0006")
        {
            CanvasOzzyIntro.alpha = 1f;
            CanvasElfIntro.alpha = 1f;
            CanvasKarenIntro.alpha = 1f;
            CanvasFayIntro.alpha = 1f;
            lastRoutine = fadeInIntro(CanvasDirewolvesIntro);
            StartCoroutine(lastRoutine);
        }
        else if (CanvasBGOzzyIntro.sprite != null)
        {
            // Reached on any page outside 0002 to 0006; it releases the intro backgrounds, and the
            // null check skips the work once they are cleared.
            CanvasBGOzzyIntro.sprite = null;
            CanvasBGElfIntro.sprite = null;
            CanvasBGKarenIntro.sprite = null;
            CanvasBGFayIntro.sprite = null;
            CanvasBGDirewolvesIntro.sprite = null;
        }

        // Intro pages use the first intro background and 0007 and 0008 use the night castle. Loc
        // "00" matches no branch of the chain below, so these backgrounds stay.
        if ((page == "0001") || (page == "0002") || (page == "0003") || (page == "0004") || (page == "0005") || (page == "0006")) bg.sprite = Resources.Load<Sprite>(BGCastleIntroDIR);
        else if (page == "0007") bg.sprite = Resources.Load<Sprite>(BGCastleNightDIR);
        else if (page == "0008") bg.sprite = Resources.Load<Sprite>(BGCastleNightDIR);
       
        //INN
        if (loc == "01")
        {
            bg.sprite = Resources.Load<Sprite>(BGTavernDIR);
            locName = "Clayton Tavern";
        }
        //OUTSIDE SHOPS
        else if (loc == "02")
        {
            bg.sprite = Resources.Load<Sprite>(BGShopsDIR);
            locName = "Outside Shops";
        }
        else if (loc == "03")
        {
            bg.sprite = Resources.Load<Sprite>(BGShopsDIR);
            locName = "Outside Shops";
        }
        //PUB LOUNGE
        else if (loc == "04")
        {
            bg.sprite = Resources.Load<Sprite>(BGPubLoungeDIR);
            locName = "Pub Lounge";
        }
        //GAMES ROOM
        else if (loc == "05")
        {
            bg.sprite = Resources.Load<Sprite>(BGGamesRoomDIR);
            locName = "Games Room";
        }
        //STAFF ROOM
        else if (loc == "06")
        {
            bg.sprite = Resources.Load<Sprite>(BGStaffroomDIR);
            locName = "Staff Room";
        }
        //OUTSIDE SHOPS
        else if (loc == "07")
        {
            bg.sprite = Resources.Load<Sprite>(BGShopsDIR);
            locName = "Outside Shops";
        }
        //OFFICE
        else if (loc == "08")
        {
            bg.sprite = Resources.Load<Sprite>(BGOfficeDIR);
            locName = "Office";
        }
        //DRY CLEANERS
        else if (loc == "09")
        {
            // Page 0901 shows the dark dry-cleaners background. Later 09 pages show the lit one,
            // and laundryLight plays a flicker the first time.
            if (page != "0901") bg.sprite = Resources.Load<Sprite>(BGDryCleanersDIR);
            else bg.sprite = Resources.Load<Sprite>(BGDryCleanersDarkDIR);
            locName = "Dry Cleaners";
        }
        //PHARMACY
        else if (loc == "10")
        {
            bg.sprite = Resources.Load<Sprite>(BGPharmacyDIR);
            locName = "Pharmacy";
        }
        else if (loc == "11")
        {
            // Pages 1111, 1112 and 1117 fall under the dispensary prefix but show other rooms.
            if (page != "1112" && page != "1111" && page != "1117")
            {
                bg.sprite = Resources.Load<Sprite>(BGDispensaryDIR);
                locName = "Dispensary";
            }
            else if (page == "1112" || page == "1117")
            {
                bg.sprite = Resources.Load<Sprite>(BGShopsDIR);
                locName = "Outside Shops";
            }
            else if (page == "1111")
            {
                bg.sprite = Resources.Load<Sprite>(BGPharmacyDIR);
                locName = "Pharmacy";
            }
        }
        else if (loc == "12")
        {
            bg.sprite = Resources.Load<Sprite>(BGDryCleanersDIR);
            locName = "Dry Cleaners";
        }
        //PUB BAR
        else if (loc == "13")
        {
            bg.sprite = Resources.Load<Sprite>(BGPubBarDIR);
            locName = "Bar";
        }
        else if (loc == "14")
        {
            bg.sprite = Resources.Load<Sprite>(BGPubLoungeDIR);
            locName = "Pub Lounge";
        }
        else if (page == "1501")
        {
            // Pages with prefix 15 are matched one by one here, so a 15 code with no entry leaves
            // bg empty and keeps the previous name.
            bg.sprite = Resources.Load<Sprite>(BGShopsDIR);
            locName = "Outside Shops";
        }
        else if (page == "1502")
        {
            bg.sprite = Resources.Load<Sprite>(BGShopsDIR);
            locName = "Outside Shops";
        }
        else if (page == "1503")
        {
            bg.sprite = Resources.Load<Sprite>(BGPharmacyDIR);
            locName = "Pharmacy";
        }
        else if (page == "1504")
        {
            bg.sprite = Resources.Load<Sprite>(BGPharmacyDIR);
            locName = "Pharmacy";
        }
        else if (page == "1505")
        {
            bg.sprite = Resources.Load<Sprite>(BGShopsDIR);
            locName = "Outside Shops";
        }
        else if (page == "1506")
        {
            bg.sprite = Resources.Load<Sprite>(BGDispensaryDIR);
            locName = "Dispensary";
        }
        else if (page == "1507")
        {
            bg.sprite = Resources.Load<Sprite>(BGDispensaryDIR);
            locName = "Dispensary";
        }
        else if (page == "1508")
        {
            bg.sprite = Resources.Load<Sprite>(BGDispensaryDIR);
            locName = "Dispensary";
        }
        else if (page == "1509")
        {
            bg.sprite = Resources.Load<Sprite>(BGDispensaryDIR);
            locName = "Dispensary";
        }

        else if (loc == "16")
        {
            bg.sprite = Resources.Load<Sprite>(BGPubLoungeDIR);
            locName = "Pub Lounge";
        }
        else if (loc == "17")
        {
            bg.sprite = Resources.Load<Sprite>(BGPubLoungeDIR);
            locName = "Pub Lounge";
        }
        else if (loc == "18")
        {
            bg.sprite = Resources.Load<Sprite>(BGPubLoungeDIR);
            locName = "Pub Lounge";
        }
        else if (loc == "19")
        {
            bg.sprite = Resources.Load<Sprite>(BGStaffroomDIR);
            locName = "Staff Room";
        }
        else if (page == "1904")
        {
            bg.sprite = Resources.Load<Sprite>(BGCar1DIR);
            locName = "Outside Shops";
        }

        else if ((page == "2002") || (page == "2003") || (page == "2004") || (page == "2005") || (page == "2006") || (page == "2007"))
        {
            // Pages 2002 to 2007 use the night castle. Page 2001 matches nothing here and gets its
            // background from bunnyHill.
            bg.sprite = Resources.Load<Sprite>(BGCastleNightDIR);
            locName = "Bunny Hill";
        }
        else if (loc == "21")
        {
            bg.sprite = Resources.Load<Sprite>(BGKitchenDIR);
            locName = "Kitchen";
        }
        else if (loc == "22")
        {
            bg.sprite = Resources.Load<Sprite>(BGCorridorDIR);
            locName = "Corridor";
        }
        else if (page == "2301")
        {
            // Pages 2301 to 2304 and 2309 use the dark antechamber, and 2305 to 2308 use the lit
            // one. page2308part switches 2308 back to dark after five seconds.
            bg.sprite = Resources.Load<Sprite>(BGAntechamberDarkDIR);
            locName = "Antechamber";
        }
        else if (page == "2302")
        {
            bg.sprite = Resources.Load<Sprite>(BGAntechamberDarkDIR);
            locName = "Antechamber";
        }
        else if (page == "2303")
        {
            bg.sprite = Resources.Load<Sprite>(BGAntechamberDarkDIR);
            locName = "Antechamber";
        }
        else if (page == "2304")
        {
            bg.sprite = Resources.Load<Sprite>(BGAntechamberDarkDIR);
            locName = "Antechamber";
        }
        else if (page == "2305")
        {
            bg.sprite = Resources.Load<Sprite>(BGAntechamberLightDIR);
            locName = "Antechamber";
        }
        else if (page == "2306")
        {
            bg.sprite = Resources.Load<Sprite>(BGAntechamberLightDIR);
            locName = "Antechamber";
        }
        else if (page == "2307")
        {
            bg.sprite = Resources.Load<Sprite>(BGAntechamberLightDIR);
            locName = "Antechamber";
        }
        else if (page == "2308")
        {
            bg.sprite = Resources.Load<Sprite>(BGAntechamberLightDIR);
            locName = "Antechamber";
        }
        else if (page == "2309")
        {
            bg.sprite = Resources.Load<Sprite>(BGAntechamberDarkDIR);
            locName = "Antechamber";
        }
        else if (loc == "24")
        {
            bg.sprite = Resources.Load<Sprite>(BGParlourDIR);
            locName = "Parlour";
        }
        else if (loc == "25")
        {
            bg.sprite = Resources.Load<Sprite>(BGLabDIR);
            locName = "Laboratory";
        }
        else if (loc == "26")
        {
            bg.sprite = Resources.Load<Sprite>(BGCellsDIR);
            locName = "Cells";
        }
        else if (loc == "27")
        {
            bg.sprite = Resources.Load<Sprite>(BGPassageDIR);
            locName = "Secret Passage";
        }
        else if (loc == "28")
        {
            bg.sprite = Resources.Load<Sprite>(BGDaisyRoomDIR);
            locName = "Daisy's Room";
        }
        else if (loc == "29")
        {
            bg.sprite = Resources.Load<Sprite>(BGLandingDIR);
            locName = "Landing";
        }
        else if (loc == "30")
        {
            if (page != "3008" && page != "3009")
            {
                // Pages 3008 and 3009 share prefix 30 but show the landing.
                bg.sprite = Resources.Load<Sprite>(BGElfRoomDIR);
                locName = "Elf's Room";
            }
            else
            {
                bg.sprite = Resources.Load<Sprite>(BGLandingDIR);
                locName = "Landing";
            }
        }
        else if (page == "3101")
        {
            // Pages with prefix 31 are matched one by one and alternate between the landing and
            // the room set by BGFayRoomDIR.
            bg.sprite = Resources.Load<Sprite>(BGLandingDIR);
            locName = "Landing";
        }
        else if (page == "3102")
        {
            bg.sprite = Resources.Load<Sprite>(BGLandingDIR);
            locName = "Landing";
        }
        else if (page == "3103")
        {
            bg.sprite = Resources.Load<Sprite>(BGLandingDIR);
            locName = "Landing";
        }
        else if (page == "3105")
        {
            bg.sprite = Resources.Load<Sprite>(BGLandingDIR);
            locName = "Landing";
        }
        else if (page == "3106")
        {
            bg.sprite = Resources.Load<Sprite>(BGLandingDIR);
            locName = "Landing";
        }
        else if (page == "3107")
        {
            bg.sprite = Resources.Load<Sprite>(BGFayRoomDIR);
            locName = "Fay's Room";
        }
        else if (page == "3108")
        {
            bg.sprite = Resources.Load<Sprite>(BGLandingDIR);
            locName = "Landing";
        }
        else if (page == "3109")
        {
            bg.sprite = Resources.Load<Sprite>(BGFayRoomDIR);
            locName = "Fay's Room";
        }
        else if (page == "3110")
        {
            bg.sprite = Resources.Load<Sprite>(BGFayRoomDIR);
            locName = "Fay's Room";
        }

        else if (loc == "32")
        {
            bg.sprite = Resources.Load<Sprite>(BGArmouryDIR);
            locName = "Armoury";
        }
        else if (loc == "33")
        {
            bg.sprite = Resources.Load<Sprite>(BGRampartsDIR);
            locName = "Ramparts";
        }
        else if (page == "3401")
        {
            bg.sprite = Resources.Load<Sprite>(BGLandingDIR);
            locName = "Landing";
        }
        else if (page == "3402")
        {
            bg.sprite = Resources.Load<Sprite>(BGFayRoomDIR);
            locName = "Fay's Room";
        }
        else if (page == "3403")
        {
            bg.sprite = Resources.Load<Sprite>(BGFayRoomDIR);
            locName = "Fay's Room";
        }
        else if (page == "3501")
        {
            bg.sprite = Resources.Load<Sprite>(BGCastleNightDIR);
            locName = "Saboteur Victory";
        }
        else if (page == "3502")
        {
            bg.sprite = Resources.Load<Sprite>(BGRampartsDIR);
            locName = "Loyalist Victory";
            // Reaching this ending page asks the achievements component to check achievements;
            // loadText.ChangeScene asks it again on every page.
            AchievementsNewground.checkAchievements();
        }
        else if (page == "3503")
        {
            bg.sprite = Resources.Load<Sprite>(BGArmouryDIR);
            locName = "Usurper Victory";
        }
        else if (page == "3504")
        {
            bg.sprite = Resources.Load<Sprite>(BGArmouryDIR);
            locName = "Usurper Victory";
        }

        // The label is written here for every page; cheakCar writes it again after it may have
        // changed locName.
        locationName.text = locName;

    }
    /// <summary>
    /// Chooses one foreground sprite by page code through a single else-if chain, where the first
    /// match wins; a few entries cover a whole location prefix. A page matching nothing keeps fg
    /// empty from changeLocations. The last step shows or hides each foreground layer purely by
    /// whether it has a sprite.
    /// </summary>
    private void checkFG()
    {
        // Recomputed from page, with the same value checkBG already set.
        loc = page.Substring(0, 2);

        if (page == "0007") fg.sprite = Resources.Load<Sprite>(FGDaveClaireDIR);//0007: The castle 
        else if (page == "0008") fg.sprite = Resources.Load<Sprite>(FGDaveClaireDIR);
        else if (page == "0102") fg.sprite = Resources.Load<Sprite>(FGDaveClaireDIR);
        else if (page == "0103") fg.sprite = Resources.Load<Sprite>(FGDaveDIR);
        else if (page == "0104") fg.sprite = Resources.Load<Sprite>(FGRobDIR);
        else if (page == "0105") fg.sprite = Resources.Load<Sprite>(FGRobDIR);

        else if (page == "0106") fg.sprite = Resources.Load<Sprite>(FGRobDIR);
        else if (page == "0107") fg.sprite = Resources.Load<Sprite>(FGRobDIR);
        else if (page == "0108") fg.sprite = Resources.Load<Sprite>(FGRobDIR);
        else if (page == "0109") fg.sprite = Resources.Load<Sprite>(FGRobDIR);
        else if (page == "0110") fg.sprite = Resources.Load<Sprite>(FGRobDIR);
        else if (page == "0111") fg.sprite = Resources.Load<Sprite>(FGRobDIR);

        else if (page == "0202") fg.sprite = Resources.Load<Sprite>(FGDaveDIR);
        else if (page == "0203") fg.sprite = Resources.Load<Sprite>(FGDaveDIR);
        else if (page == "0204") fg.sprite = Resources.Load<Sprite>(FGClaireDIR);
        else if (page == "0205") fg.sprite = Resources.Load<Sprite>(FGDaveDIR);

        else if (page == "0207") fg.sprite = Resources.Load<Sprite>(FGGemmaDIR);
        else if (page == "0301") fg.sprite = Resources.Load<Sprite>(FGGemmaDIR);
        else if (page == "0303") fg.sprite = Resources.Load<Sprite>(FGRobDIR);
        else if (page == "0304") fg.sprite = Resources.Load<Sprite>(FGClaireDIR);
        else if (page == "0306") fg.sprite = Resources.Load<Sprite>(FGRobDIR);

        else if (page == "0401") fg.sprite = Resources.Load<Sprite>(FGDaveClaireDIR);
        else if (page == "0402") fg.sprite = Resources.Load<Sprite>(FGClaireDIR);

        else if (page == "0403") fg.sprite = Resources.Load<Sprite>(FGRoublesDIR);
        else if (page == "0405") fg.sprite = Resources.Load<Sprite>(FGRobDIR);
        else if (page == "0406") fg.sprite = Resources.Load<Sprite>(FGRobDIR);
        else if (page == "0407") fg.sprite = Resources.Load<Sprite>(FGDaveClaireDIR);
        else if (page == "0408") fg.sprite = Resources.Load<Sprite>(FGDaveClaireDIR);
        else if (page == "0409") fg.sprite = Resources.Load<Sprite>(FGDaveClaireDIR);
        else if (page == "0410") fg.sprite = Resources.Load<Sprite>(FGDaveClaireDIR);


        else if (loc == "05") fg.sprite = Resources.Load<Sprite>(FGLenSeatDIR);


        else if (page == "0601") fg.sprite = Resources.Load<Sprite>(FGOzzyAsleepDIR);
        else if (page == "0602") fg.sprite = Resources.Load<Sprite>(FGOzzyAsleepDIR);
        else if (page == "0603") fg.sprite = Resources.Load<Sprite>(FGOzzyAsleepDIR);
        else if (page == "0604") fg.sprite = Resources.Load<Sprite>(FGOzzyAsleepDIR);
        else if (page == "0605") fg.sprite = Resources.Load<Sprite>(FGOzzyAsleepDIR);
        else if (page == "0606") fg.sprite = Resources.Load<Sprite>(FGOzzyDIR);

        else if (page == "0611") fg.sprite = Resources.Load<Sprite>(FGOzzyAsleepDIR);
        else if (page == "0607") fg.sprite = Resources.Load<Sprite>(FGOzzyDIR);
        else if (page == "0608") fg.sprite = Resources.Load<Sprite>(FGOzzyDIR);
        else if (page == "0609") fg.sprite = Resources.Load<Sprite>(FGOzzyDIR);
        else if (page == "0610") fg.sprite = Resources.Load<Sprite>(FGOzzyDIR);

        else if (page == "0612") fg.sprite = Resources.Load<Sprite>(FGOzzyDIR);
        else if (page == "0613") fg.sprite = Resources.Load<Sprite>(FGOzzyDIR);
        else if (page == "0614") fg.sprite = Resources.Load<Sprite>(FGOzzyDIR);





        else if (loc == "08") fg.sprite = Resources.Load<Sprite>(FGTezzaDIR);
      

        else if (loc == "10")
        {
            if (page != "1007") fg.sprite = Resources.Load<Sprite>(FGDaisyChairDIR);
            else fg.sprite = Resources.Load<Sprite>(FGPOAPosterDIR);
        }

        else if (page == "1101") fg.sprite = Resources.Load<Sprite>(FGKorovaDIR);
        else if (page == "1102") fg.sprite = Resources.Load<Sprite>(FGKorovaDIR);
        else if (page == "1103") fg.sprite = Resources.Load<Sprite>(FGKorovaDIR);
        else if (page == "1104") fg.sprite = Resources.Load<Sprite>(FGKorovaDIR);
        else if (page == "1105") fg.sprite = Resources.Load<Sprite>(FGKorovaDIR);
        else if (page == "1109") fg.sprite = Resources.Load<Sprite>(FGKorovaDIR);
        else if (page == "1113") fg.sprite = Resources.Load<Sprite>(FGDrugPosterDIR);
        else if (page == "1115") fg.sprite = Resources.Load<Sprite>(FGKorovaDIR);
        else if (page == "1114") fg.sprite = Resources.Load<Sprite>(FGSafeDIR);
        else if (page == "1110") fg.sprite = Resources.Load<Sprite>(FGKorovaBananaDIR);
        else if (page == "1111") fg.sprite = Resources.Load<Sprite>(FGDaisyMermaidDIR);
        
        else if (loc == "12")
        {
            // Page 1209 hides fg directly. The visibility step at the end gives the same result,
            // since fg.sprite is still null.
            if (page != "1209") fg.sprite = Resources.Load<Sprite>(FGElfChairDIR);
            else fg.gameObject.SetActive(false);
        }


        else if (page == "1301") fg.sprite = Resources.Load<Sprite>(FGElfBarDIR);//1301: Bar Room
        else if (page == "1302") fg.sprite = Resources.Load<Sprite>(FGElfBarDIR);
        else if (page == "1303") fg.sprite = Resources.Load<Sprite>(FGElfBarDIR);

        else if (page == "1305") fg.sprite = Resources.Load<Sprite>(FGElfBarDIR);
        else if (page == "1307") fg.sprite = Resources.Load<Sprite>(FGElfBarDIR);


        else if (page == "1400") fg.sprite = Resources.Load<Sprite>(FGDaveClaireDIR);
        else if (page == "1402") fg.sprite = Resources.Load<Sprite>(FGOzzyDIR);
        else if (page == "1403") fg.sprite = Resources.Load<Sprite>(FGDaveClaireDIR);
        else if (page == "1404") fg.sprite = Resources.Load<Sprite>(FGQuizSheetDIR);
        else if (page == "1405") fg.sprite = Resources.Load<Sprite>(FGDaveClaireDIR);
        else if (page == "1406") fg.sprite = Resources.Load<Sprite>(FGDaveClaireDIR);
        else if (page == "1407") fg.sprite = Resources.Load<Sprite>(FGDaveClaireDIR);

        else if (page == "1506") fg.sprite = Resources.Load<Sprite>(FGSafeDIR);
        else if (page == "1509") fg.sprite = Resources.Load<Sprite>(FGSafeDIR);

      
        else if (loc == "16") fg.sprite = Resources.Load<Sprite>(FGKorovaDIR);
  
        else if (loc == "17") fg.sprite = Resources.Load<Sprite>(FGTezzaDIR);
        else if (loc == "18") fg.sprite = Resources.Load<Sprite>(FGRobDIR);

        else if (page == "1901") fg.sprite = Resources.Load<Sprite>(FGOzzyDaisyDIR);
        else if (page == "1902") fg.sprite = Resources.Load<Sprite>(FGOzzyDaisyDIR);
        else if (page == "1903") fg.sprite = Resources.Load<Sprite>(FGOzzyDaisyDIR);
        else if (page == "1904") fg.sprite = Resources.Load<Sprite>(FGOzzyDaisyDIR);

        else if (page == "2003") fg.sprite = Resources.Load<Sprite>(FGFayZombieDIR);
        else if (page == "2004") fg.sprite = Resources.Load<Sprite>(FGFayZombieDIR);
        else if (page == "2005") fg.sprite = Resources.Load<Sprite>(FGFayZombieDIR);
        else if (page == "2006") fg.sprite = Resources.Load<Sprite>(FGFayZombieDIR);
        else if (page == "2006") fg.sprite = Resources.Load<Sprite>(FGFayZombieDIR);

        else if (page == "2305") fg.sprite = Resources.Load<Sprite>(FGTezzaDIR);
        else if (page == "2306") fg.sprite = Resources.Load<Sprite>(FGTezzaDIR);
        else if (page == "2307") fg.sprite = Resources.Load<Sprite>(FGTezzaDIR);
        else if (page == "2308") fg.sprite = Resources.Load<Sprite>(FGTezzaDIR);

        else if (loc == "26")
        {
            if (page != "2606")fg.sprite = Resources.Load<Sprite>(FGLenNudeDIR);
            else fg.sprite = Resources.Load<Sprite>(FGLenPrisonerSFWDIR);
        }

        else if (page == "2702") fg.sprite = Resources.Load<Sprite>(FGDollsDIR);

        else if (page == "2801") fg.sprite = Resources.Load<Sprite>(FGDaisyMadDIR);
        else if (page == "2802") fg.sprite = Resources.Load<Sprite>(FGDaisyMadDIR);
        else if (page == "2803") fg.sprite = Resources.Load<Sprite>(FGDaisyMadDIR);
        else if (page == "2804") fg.sprite = Resources.Load<Sprite>(FGDaisyMadDIR);
        else if (page == "2805") fg.sprite = Resources.Load<Sprite>(FGDaisyMadDIR);

        else if (page == "2810") fg.sprite = Resources.Load<Sprite>(FGLenDIR);
        else if (page == "2811") fg.sprite = Resources.Load<Sprite>(FGLenDIR);
        else if (page == "2812") fg.sprite = Resources.Load<Sprite>(FGLenDIR);
        else if (page == "2813") fg.sprite = Resources.Load<Sprite>(FGLenDIR);

        else if (page == "2904") fg.sprite = Resources.Load<Sprite>(FGRobDIR);
        else if (page == "2905") fg.sprite = Resources.Load<Sprite>(FGRobDIR);
        else if (page == "2906") fg.sprite = Resources.Load<Sprite>(FGRobDIR);

        else if (page == "2907") fg.sprite = Resources.Load<Sprite>(FGLenDIR);
        else if (page == "2908") fg.sprite = Resources.Load<Sprite>(FGLenDIR);
        else if (page == "2909") fg.sprite = Resources.Load<Sprite>(FGLenDIR);
        else if (page == "2910") fg.sprite = Resources.Load<Sprite>(FGLenDIR);


        else if (page == "3001") fg.sprite = Resources.Load<Sprite>(FGElfTiedDIR);
        else if (page == "3002") fg.sprite = Resources.Load<Sprite>(FGElfTiedDIR);
        else if (page == "3003") fg.sprite = Resources.Load<Sprite>(FGElfTiedDIR);
        else if (page == "3004") fg.sprite = Resources.Load<Sprite>(FGElfNudeDIR);

        else if (page == "3006") fg.sprite = Resources.Load<Sprite>(FGElfNudeDIR);

        else if (page == "3010") fg.sprite = Resources.Load<Sprite>(FGElfTiedDIR);
        else if (page == "3011") fg.sprite = Resources.Load<Sprite>(FGElfNudeDIR);
        else if (page == "3012") fg.sprite = Resources.Load<Sprite>(FGElfNudeDIR);

        else if (page == "3107") fg.sprite = Resources.Load<Sprite>(FGDaveClaireDressDIR);
        else if (page == "3109") fg.sprite = Resources.Load<Sprite>(FGDaveClaireDressDIR);
        else if (page == "3110") fg.sprite = Resources.Load<Sprite>(FGDaveClaireDressDIR);


        else if (loc == "32") fg.sprite = Resources.Load<Sprite>(FGOzzyDIR);

        else if (page == "3303") fg.sprite = Resources.Load<Sprite>(FGConsoleDIR);
        else if (page == "3304") fg.sprite = Resources.Load<Sprite>(FGConsoleDIR);
        else if (page == "3307") fg.sprite = Resources.Load<Sprite>(FGConsoleDIR);

        else if (page == "3402") fg.sprite = Resources.Load<Sprite>(FGDaveClaireDressDIR);
        else if (page == "3402") fg.sprite = Resources.Load<Sprite>(FGDaveClaireDressDIR);

        else if (page == "3501") fg.sprite = Resources.Load<Sprite>(FGDaveClaireDIR);
        else if (page == "3502") fg.sprite = Resources.Load<Sprite>(FGOzzyDIR);
        else if (page == "3503") fg.sprite = Resources.Load<Sprite>(FGDaveClaireDressDIR);
        else if (page == "3504") fg.sprite = Resources.Load<Sprite>(FGDaveClaireDressDIR);

        else if (page == "2402") fg.sprite = Resources.Load<Sprite>(FGMoonPoemDIR);
        else if (page == "2503") fg.sprite = Resources.Load<Sprite>(FGDiaryNoteDIR);

        // fg2 gets a sprite only here, for page 3502, and in page3204part.
        if (page == "3502") fg2.sprite = Resources.Load<Sprite>(FGElfBarDIR);
        
        // Sprite presence is the only switch for the foreground layers here. Code that sets a
        // sprite later must also activate the object, unless it is already active.
        if (fg.sprite == null) fg.gameObject.SetActive(false);
        else fg.gameObject.SetActive(true);
        if (fg2.sprite == null) fg2.gameObject.SetActive(false);
        else fg2.gameObject.SetActive(true);


    }
    /// <summary>
    /// Plays the flicker the first time a lit dry-cleaners page loads. lightsOn is static, so later
    /// 09 pages skip it until something clears the flag. It reads loc from checkBG, which must run
    /// first.
    /// </summary>
    public void laundryLight()
    {
        if (lightsOn == false && loc == "09" && page != "0901")
        {
            lightsOn = true;
            lastRoutine = laundryLights();
            StartCoroutine(lastRoutine);
        }
    }
    /// <summary>
    /// On the listed pages the safe-lock panel is shown and its display reset on each page change,
    /// so a partly entered code does not carry over. On every other page its sprite is released and
    /// the panel hidden.
    /// </summary>
    private void checkSafelock()
    {
        if (page == "1106" || page == "1107" || page == "1108" || page == "1116" || page == "1507" || page == "1508")
        {
            safeLock.resetDisplay();
            safelockIMG.sprite = Resources.Load<Sprite>(safelockDIR);
            safelockGameobject.SetActive(true);
        }
        else
        {
            safelockIMG.sprite = null;
            safelockGameobject.SetActive(false);
        }
    }
    /// <summary>
    /// Same pattern as checkSafelock for the cabinet lock on pages 2504 and 2505, using lockCombo
    /// to reset the display.
    /// </summary>
    private void checkCabinetlock()
    {
        if (page == "2504" || page == "2505")
        {
            lockCombo.resetDisplay();
            cabinetlockIMG.sprite = Resources.Load<Sprite>(cabinetlockDIR);
            cabinetlockGameobject.SetActive(true);
        }
        else
        {
            cabinetlockIMG.sprite = null;
            cabinetlockGameobject.SetActive(false);
        }
    }
    /// <summary>
    /// Shows the jukebox panel only on pages 0404 and 1409; elsewhere its sprite is released so the
    /// asset can be unloaded.
    /// </summary>
    private void checkJukebox()
    {
        if (page == "0404" || page == "1409")
        {
            jukeboxIMG.sprite = Resources.Load<Sprite>(jukeboxDIR);
            jukeboxGameobject.SetActive(true);
        }
        else
        {
            jukeboxIMG.sprite = null;
            jukeboxGameobject.SetActive(false); 
        }
    }
    private void checkClock()
    {
        // Same show-or-release pattern, for the clock panel on page 2408 only.
        if (page == "2408")
        {
            clockIMG.sprite = Resources.Load<Sprite>(clockDIR);
            clockGameobject.SetActive(true);
        }
        else
        {
            clockIMG.sprite = null;
            clockGameobject.SetActive(false);
        }
    }
    private void checkBigRedBtn()
    {
        // Same show-or-release pattern, for the button panel on pages 3305 and 3309.
        if ((page == "3305") || (page == "3309"))
        {
            bigRedBtnIMG.sprite = Resources.Load<Sprite>(bigRedBtnDIR);
            bigRedButtonGameobject.SetActive(true);
            
        }
        else
        {
            bigRedBtnIMG.sprite = null;
            bigRedButtonGameobject.SetActive(false);
        }
    }

    /// <summary>
    /// "END." is also a page code. On it the scene layers are hidden and the end image is shown;
    /// every other page restores the layers.
    /// </summary>
    private void checkEND()
    {
        if (page == "END.")
        {
            endIMG.sprite = Resources.Load<Sprite>(endDIR);
            ENDGameobject.SetActive(true);
            SceneLowerGameobject.SetActive(false);
            SceneTopGameobject.SetActive(false);
        }
        else
        {
            endIMG.sprite = null;
            ENDGameobject.SetActive(false);
            SceneLowerGameobject.SetActive(true);
            SceneTopGameobject.SetActive(true);
        }
    }
    /// <summary>
    /// Shows one doll animation group each on pages 2703, 2704 and 2705. Sprites for all nine doll
    /// images load while the page is between 2702 and 2707 and are released outside that range.
    /// </summary>
    private void checkDolls()
    {
        // The zoom group's first child stands for all nine images: if it has a sprite, all are
        // treated as loaded. Each group needs at least three children with an Image; otherwise
        // GetChild or the sprite access fails.
        void loadDolls()
        {
            if (dollsZoomGameobject.transform.GetChild(0).GetComponent<Image>().sprite == null)
            {
                dollsShake1Gameobject.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>(dollLDIR);
                dollsShake1Gameobject.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>(dollRDIR);
                dollsShake1Gameobject.transform.GetChild(2).GetComponent<Image>().sprite = Resources.Load<Sprite>(dollCDIR);

                dollsShake2Gameobject.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>(dollLDIR);
                dollsShake2Gameobject.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>(dollRDIR);
                dollsShake2Gameobject.transform.GetChild(2).GetComponent<Image>().sprite = Resources.Load<Sprite>(dollCDIR);

                dollsZoomGameobject.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>(dollLDIR);
                dollsZoomGameobject.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>(dollRDIR);
                dollsZoomGameobject.transform.GetChild(2).GetComponent<Image>().sprite = Resources.Load<Sprite>(dollCDIR);
            }
        }
        // Uses the same sentinel in reverse and skips the work when the images are already
        // cleared.
        void unloadDolls()
        {
            if (dollsZoomGameobject.transform.GetChild(0).GetComponent<Image>().sprite != null)
            {
                dollsShake1Gameobject.transform.GetChild(0).GetComponent<Image>().sprite = null;
                dollsShake1Gameobject.transform.GetChild(1).GetComponent<Image>().sprite = null;
                dollsShake1Gameobject.transform.GetChild(2).GetComponent<Image>().sprite = null;

                dollsShake2Gameobject.transform.GetChild(0).GetComponent<Image>().sprite = null;
                dollsShake2Gameobject.transform.GetChild(1).GetComponent<Image>().sprite = null;
                dollsShake2Gameobject.transform.GetChild(2).GetComponent<Image>().sprite = null;

                dollsZoomGameobject.transform.GetChild(0).GetComponent<Image>().sprite = null;
                dollsZoomGameobject.transform.GetChild(1).GetComponent<Image>().sprite = null;
                dollsZoomGameobject.transform.GetChild(2).GetComponent<Image>().sprite = null;
            }
        }

        if (page == "2703") dollsShake1Gameobject.SetActive(true);
        else dollsShake1Gameobject.SetActive(false);

        if (page == "2704") dollsShake2Gameobject.SetActive(true);
        else dollsShake2Gameobject.SetActive(false);


        // Page 2705 turns the zoom group on. Pages 2706 and 2707 leave it as it was, so arriving
        // from 2705 keeps it visible. Every other page turns it off.
        if (page == "2705") dollsZoomGameobject.SetActive(true);
        else if (page != "2706" && page != "2707") dollsZoomGameobject.SetActive(false);

        // Sprites are loaded before the container is shown, and cleared after it is hidden by the
        // same branch.
        if (page == "2702" || page == "2703" || page == "2704" || page == "2705" ||page == "2706" || page == "2707")
        {
            loadDolls();
            dollsGameObject.SetActive(true);
        }
        else
        {
            unloadDolls();
            dollsGameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Runs after checkBG and overrides its background and name on the car pages.
    /// </summary>
    private void cheakCar()
    {
        // car() runs synchronously up to its first yield, so bg becomes the tavern at once and
        // replaces the staff-room background checkBG chose for prefix 19.
        if (page == "1904")
        {
            locName = "Clayton";
            lastRoutine = car();
            StartCoroutine(lastRoutine);
        }
        else if (page == "2001")
        {
            locName = "Bunny Hill";
            lastRoutine = bunnyHill();
            StartCoroutine(lastRoutine);
        }
        else if (page == "1906" || page == "1907" || page == "1908")
        {
            locName = "Clayton";
            // Steps the door image on each visit to 1906, 1907 or 1908, whichever of them it is.
            // The first visit shows door 2 and sets "1", the second shows door 3 and sets "2", and
            // later visits stay on door 4. For example, visiting 1906, 1908 and 1907 in that order
            // shows doors 2, 3 and 4.
            if (carImageToLoad == null || carImageToLoad == "")
            {
                bg.sprite = Resources.Load<Sprite>(BGCar2DIR);
                BGLastCar = Resources.Load<Sprite>(BGCar2DIR);
                carImageToLoad = "1";
            }
            else if (carImageToLoad == "1")
            {
                bg.sprite = Resources.Load<Sprite>(BGCar3DIR);
                BGLastCar = Resources.Load<Sprite>(BGCar3DIR);
                carImageToLoad = "2";
            }
            else if (carImageToLoad == "2")
            {
                bg.sprite = Resources.Load<Sprite>(BGCar4DIR);
                BGLastCar = Resources.Load<Sprite>(BGCar4DIR);
            }
        }        
        else if (page == "1905")
        {
            // Reuses the last door shown. BGLastCar is null if no door has been shown yet, which
            // leaves bg empty.
            bg.sprite = BGLastCar;
            locName = "Clayton";
        }

        // Rewritten because locName may have changed after checkBG set the label.
        locationName.text = locName;
    }
    /// <summary>
    /// Each starter like this checks its page codes and, on a match, starts a coroutine that
    /// changes the foreground after a delay. The coroutine is stored in lastRoutine, so leaving the
    /// page early cancels the change.
    /// </summary>
    private void page1401()
    {
        if (page == "1401")
        {
            lastRoutine = page1401part();
            StartCoroutine(lastRoutine);
        }
    }
    private void page2308()
    {
        if (page == "2308")
        {
            lastRoutine = page2308part();
            StartCoroutine(lastRoutine);
        }
    }
    private void page2515()
    {
        if (page == "2515")
        {
            lastRoutine = page2515part();
            StartCoroutine(lastRoutine);
        }
    }
    private void page2906()
    {
        if (page == "2906")
        {
            lastRoutine = page2906part();
            StartCoroutine(lastRoutine);
        }
    }
    private void page30063012()
    {
        if (page == "3006" || page == "3012")
        {
            lastRoutine = page30063012part();
            StartCoroutine(lastRoutine);
        }
    }
    private void page0301()
    {
        if (page == "0301")
        {
            lastRoutine = page0301part();
            StartCoroutine(lastRoutine);
        }
    }
    private void page3204()
    {
        if (page == "3204")
        {
            lastRoutine = page3204part();
            StartCoroutine(lastRoutine);
        }
    }
    private void page31053106()
    {
        if (page == "3105" || page == "3106")
        {
            lastRoutine = page31053106part();
            StartCoroutine(lastRoutine);
        }
    }

    /// <summary>
    /// On page 2001 this empties the inventory through items.newGame and clears every item flag. It
    /// then gives back darts and tiriaea when their visit flags show they were found, setting both
    /// the flag and the inventory button.
    /// </summary>
    private void loadDartTiriaea()
    {
        if (page == "2001")
        {
            items.newGame();

            conditions.fiftyRoubles = false;
            conditions.drinks = false;
            conditions.quizTips = false;
            conditions.medugalPastilles = false;
            conditions.darts = false;
            conditions.permissionNote = false;
            conditions.clothes = false;
            conditions.shopKey = false;
            conditions.tiriaea = false;
            conditions.quizSheet = false;
            conditions.moonPoem = false;
            conditions.pharmacyAnswers = false;
            conditions.financeAnswers = false;
            conditions.securityAnswers = false;
            conditions.gateKey = false;
            conditions.smallKey = false;
            conditions.memoryStick = false;
            conditions.armyKnife = false;
            conditions.radio = false;
            conditions.daisyDiary = false;
            conditions.medugalVial = false;

            // The visit flags survive the reset, because only item flags are cleared above.
            if (conditions.visited0508)
            {
                conditions.darts = true;
                items.DartsBtn.SetActive(true);
            }
            if (conditions.visited1109 || conditions.visited1509)
            {
                conditions.tiriaea = true;
                items.TiriaeaBtn.SetActive(true);
            }
        }

      
    }
  



        /// <summary>
        /// Death fade. It waits 0.5 seconds, or 10.5 on 3006, 3012 and 2515, so the five-second
        /// foreground change on those pages happens before the fade starts. It then mutes the
        /// jukebox sources and fades in DeathIMG while fading out music and ambience.
        /// </summary>
        IEnumerator death()
    {
        yield return new WaitForSeconds(0.5f);
        if (page == "3006" || page == "3012")       yield return new WaitForSeconds(10f);
        else if (page == "2515")                    yield return new WaitForSeconds(10f);

        // Mutes only when the click source is not already muted and has a nonzero volume;
        // restoreSoundAfterDeath uses the matching test to unmute.
        if ((jukebox.jukeboxBtnClickFX.mute == false) && jukebox.jukeboxBtnClickFX.volume != 0)
        {
            jukebox.jukeboxBtnClickFX.mute = true;
            jukebox.jukeboxAudio.mute = true;
        }
        // Alpha is set to 0 before activation, so the image never appears at its old alpha.
        DeathIMG.alpha = 0f;
        DeathIMG.gameObject.SetActive(true);
        // Each frame moves alpha and both volumes 2% of the remaining way toward their target, so
        // the speed depends on the frame rate. The loop stops once both volumes are below 0.0001
        // and alpha is within 0.0001 of 1, so a silent track still lets the image fade in. For
        // example, starting at volume 1, 0.98^n < 0.0001 needs about 456 frames.
        while (soundMusic.currentAudioSouce.volume >= 0.0001 || soundAmbi.currentAudioSouce.volume >= 0.0001 || DeathIMG.alpha < 0.9999f)
        {        
            DeathIMG.alpha = Mathf.Lerp(DeathIMG.alpha, 1f, 0.02f);
            if (soundMusic.currentAudioSouce.volume >= 0.0001) soundMusic.currentAudioSouce.volume = Mathf.Lerp(soundMusic.currentAudioSouce.volume, 0f, 0.02f);
            if (soundAmbi.currentAudioSouce.volume >= 0.0001) soundAmbi.currentAudioSouce.volume = Mathf.Lerp(soundAmbi.currentAudioSouce.volume, 0f, 0.02f);
            yield return null;
        }
    }
    /// <summary>
    /// Overlays the dark dry-cleaners image on the lit background and toggles it: hidden 0.3 s,
    /// shown 0.3 s, hidden 0.3 s, shown 0.5 s, then hidden. The flicker takes 1.4 seconds in total
    /// and ends on the lit room.
    /// </summary>
    IEnumerator laundryLights()
    {
        fg.sprite = Resources.Load<Sprite>(BGDryCleanersDarkDIR);
        fg.transform.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        fg.transform.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        fg.transform.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        fg.transform.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        fg.transform.gameObject.SetActive(false);
    }
    /// <summary>
    /// Page 1904 shows the tavern background for five seconds. It then hides the foreground and
    /// shows the first car door, recording it in BGLastCar for page 1905.
    /// </summary>
    IEnumerator car()
    {
        bg.sprite = Resources.Load<Sprite>(BGTavernDIR);
        yield return new WaitForSeconds(5f);
        fg.gameObject.SetActive(false);
        bg.sprite = Resources.Load<Sprite>(BGCar1DIR);
        BGLastCar = Resources.Load<Sprite>(BGCar1DIR);
    }
    /// <summary>
    /// Page 2001 shows the last car door for six seconds, then the night castle with the foreground
    /// visible. The fg sprite is set right after activation, before the next frame renders.
    /// </summary>
    IEnumerator bunnyHill()
    {
        bg.sprite = Resources.Load<Sprite>(BGCar4DIR);
        yield return new WaitForSeconds(6f);
        fg.gameObject.SetActive(true);
        bg.sprite = Resources.Load<Sprite>(BGCastleNightDIR);
        fg.sprite = Resources.Load<Sprite>(FGDireWolvesDIR);
    }
    /// <summary>
    /// Page 1401 has no checkFG entry, so fg starts hidden; after eight seconds a sprite is set and
    /// shown.
    /// </summary>
    IEnumerator page1401part()
    {
            yield return new WaitForSeconds(8f);
            fg.sprite = Resources.Load<Sprite>(FGOzzyDIR);
            fg.gameObject.SetActive(true);
    }
    /// <summary>
    /// After five seconds the antechamber goes dark and the foreground disappears, matching the
    /// dark antechamber pages.
    /// </summary>
    IEnumerator page2308part()
    {
        yield return new WaitForSeconds(5f);
        fg.gameObject.SetActive(false);
        bg.sprite = Resources.Load<Sprite>(BGAntechamberDarkDIR);
    }
    IEnumerator page2515part()
    {
        yield return new WaitForSeconds(5f);
        fg.sprite = Resources.Load<Sprite>(FGRobDIR);
        fg.gameObject.SetActive(true);
    }
    /// <summary>
    /// Pages 2906, 3006, 3012 and 0301 already have a visible fg from checkFG, so this coroutine
    /// and the next two only swap the sprite.
    /// </summary>
    IEnumerator page2906part()
    {
        yield return new WaitForSeconds(5f);
        fg.sprite = Resources.Load<Sprite>(FGLenDIR);
    }
    IEnumerator page30063012part()
    {
        yield return new WaitForSeconds(5f);
        fg.sprite = Resources.Load<Sprite>(FGRobDIR);
    }
    IEnumerator page0301part()
    {
        yield return new WaitForSeconds(4f);
        fg.sprite = Resources.Load<Sprite>(FGRobDIR);
    }
    /// <summary>
    /// Shows fg2 after three seconds; page 3204's fg comes from the prefix-32 entry in checkFG.
    /// </summary>
    IEnumerator page3204part()
    {
        yield return new WaitForSeconds(3f);
        fg2.sprite = Resources.Load<Sprite>(FGElfBarDIR);
        fg2.gameObject.SetActive(true);
    }
    /// <summary>
    /// Pages 3105 and 3106 have no checkFG entry, so fg starts hidden and is shown with a sprite
    /// after three seconds.
    /// </summary>
    IEnumerator page31053106part()
    {
        yield return new WaitForSeconds(3f);
        fg.sprite = Resources.Load<Sprite>(FGFayDIR);
        fg.gameObject.SetActive(true);
    }

    //TESTING CODE
    public void cheatClock()
    {
        // This method and the two below only activate their panels. Unlike the check methods, they
        // load no sprite and reset no display.
        clockGameobject.SetActive(true);
    }

    public void cheatSafelock()
    {
        safelockGameobject.SetActive(true);
    }
    public void cheatCabinetlock()
    {
        cabinetlockGameobject.SetActive(true);
    }


}
