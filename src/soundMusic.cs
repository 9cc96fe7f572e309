/*
 * Chooses and cross-fades the background music for a page, and mutes or muffles a jukebox on
 * certain pages. checkMusic reads the music volume setting and then calls music, which maps the
 * page code's first two characters, and then some full page codes, to one of the AudioSource
 * fields. The static currentAudioSouce and lastAudioSouce carry the choice from one call to the
 * next: when the track changes, faderIN raises the new source and faderOUT lowers the old one
 * frame by frame. Stray sources still sounding from an interrupted fade are cut first by
 * volumeZeroAllThatShouldNotBePlaying.
 */
using UnityEngine;
using System.Collections;

public class soundMusic : MonoBehaviour
{
    /// <summary>
    /// Static and shared across instances; lastAudioSouce starts as none (set in Awake), so the
    /// first real track fades in against the silent source.
    /// </summary>
    public static AudioSource currentAudioSouce, lastAudioSouce;
    private string loc;
    public AudioSource outdoors, shops, trance, bozo, castle, labCellPassage, upperCastle, gameComplete, none;
    /// <summary>
    /// The running fade coroutines, kept so the next page change can stop them before starting new
    /// fades.
    /// </summary>
    private IEnumerator lastRoutineIN, lastRoutineOUT, lastRoutine;
    private jukebox jukebox;
    WaitForSeconds wait = new WaitForSeconds(0.1f);

    private string outdoorsDIR = "SoundMusicBunny/OppressiveAmbienceOutdoors",
        shopsDIR = "SoundMusicBunny/PrincessHauntedShops",
        tranceDIR = "SoundMusicBunny/HappyTrancinTrip",
        bozoDIR = "SoundMusicBunny/BozosFunHousePassage",
        castleDIR = "SoundMusicBunny/SomethingisNearCastle",
        labCellPassageDIR = "SoundMusicBunny/DisturbingChimesLabCellsPassage",
        upperCastleDIR = "SoundMusicBunny/ForestChaseUpperCastle",
        gameCompleteDIR = "SoundMusicBunny/RegencyBaroqueGameCompleted";

    /// <summary>
    /// FindObjectOfType returns null if no jukebox object exists, and music then dereferences it on
    /// most pages.
    /// </summary>
    private void Awake() { lastAudioSouce = none; jukebox = FindObjectOfType<jukebox>(); }
    private void volumeZeroAll()
    {
        outdoors.volume = 0; shops.volume = 0; trance.volume = 0; bozo.volume = 0; castle.volume = 0; labCellPassage.volume = 0; upperCastle.volume = 0; gameComplete.volume = 0;
    }

    /// <summary>
    /// Silences any source that is still audible but is neither the incoming nor the outgoing
    /// track. For example, going A to B to C quickly leaves A mid-fade with its coroutine stopped;
    /// at C it is cut here, while B is left for faderOUT.
    /// </summary>
    private void volumeZeroAllThatShouldNotBePlaying()
    {
        if (outdoors.volume != 0 && currentAudioSouce != outdoors && lastAudioSouce != outdoors) { outdoors.clip = null; outdoors.volume = 0; outdoors.enabled = false; }
        if (shops.volume != 0 && currentAudioSouce != shops && lastAudioSouce != shops) { shops.clip = null; shops.volume = 0; shops.enabled = false; }
        if (trance.volume != 0 && currentAudioSouce != trance && lastAudioSouce != trance) { trance.clip = null; trance.volume = 0; trance.enabled = false; }
        if (bozo.volume != 0 && currentAudioSouce != bozo && lastAudioSouce != bozo) { bozo.clip = null; bozo.volume = 0; bozo.enabled = false; }
        if (castle.volume != 0 && currentAudioSouce != castle && lastAudioSouce != castle) { castle.clip = null; castle.volume = 0; castle.enabled = false; }
        if (labCellPassage.volume != 0 && currentAudioSouce != labCellPassage && lastAudioSouce != labCellPassage) { labCellPassage.clip = null; labCellPassage.volume = 0; labCellPassage.enabled = false; }
        if (upperCastle.volume != 0 && currentAudioSouce != upperCastle && lastAudioSouce != upperCastle) { upperCastle.clip = null; upperCastle.volume = 0; upperCastle.enabled = false; }
        if (gameComplete.volume != 0 && currentAudioSouce != gameComplete && lastAudioSouce != gameComplete) { gameComplete.clip = null; gameComplete.volume = 0; gameComplete.enabled = false; }
    }

    float musicMaxVol;

    public void checkMusic(string page)
    {
        // Rounded to two decimals, so 0.756 becomes 0.76; faderIN fades toward and settles on this
        // value.
        musicMaxVol = (float)System.Math.Round(soundSettings.soundLevelMusic, 2);
        // Calling music directly skips this line and fades toward whatever musicMaxVol was left
        // from the last checkMusic.
        music(page);
    }

    //assigns clips
    public void music(string page)
    {
        // A fade stopped here leaves its source at a partial volume, which the cleanup before the
        // new fades then deals with.
        if (lastRoutineIN != null) StopCoroutine(lastRoutineIN); if (lastRoutineOUT != null) StopCoroutine(lastRoutineOUT);
        if (lastRoutine != null) StopCoroutine(lastRoutine);

        // page needs at least two characters; "END." gives "EN", so it is matched by full code
        // below.
        loc = page.Substring(0, 2);
        // Any page that matches no branch keeps none, so the current track fades out to silence.
        currentAudioSouce = none;

        if (loc == "00")
        {
            //main menu
            currentAudioSouce = none;
            currentAudioSouce.clip = null;
        }
        else if (loc == "01" || loc == "02" || loc == "03" || loc == "07" || loc == "20")
        {
            //outdoor O U T | SIDE
            currentAudioSouce = outdoors;
            if (outdoors.clip == null) { outdoors.clip = Resources.Load<AudioClip>(outdoorsDIR); Debug.Log("music loaded"); }
        }
        else if (loc == "09")
        {
            //shopping
            currentAudioSouce = shops;
            if (shops.clip == null) { shops.clip = Resources.Load<AudioClip>(shopsDIR); }
        }
        else if (loc == "21" || loc == "22" || loc == "23" || loc == "24" || loc == "28" || loc == "29" || loc == "30" || loc == "31")
        {
            //castle court
            currentAudioSouce = castle;
            if (castle.clip == null) { castle.clip = Resources.Load<AudioClip>(castleDIR); }
        }
        else if (loc == "25" || loc == "26" || loc == "27")
        {
            currentAudioSouce = labCellPassage;
            if (labCellPassage.clip == null) { labCellPassage.clip = Resources.Load<AudioClip>(labCellPassageDIR); }
        }
        else if (loc == "32" || loc == "33" || loc == "34")
        {
            currentAudioSouce = upperCastle;
            if (upperCastle.clip == null) { upperCastle.clip = Resources.Load<AudioClip>(upperCastleDIR); }
        }
        else if (loc == "35" || page == "END.")
        {
            currentAudioSouce = gameComplete;
            if (gameComplete.clip == null) { gameComplete.clip = Resources.Load<AudioClip>(gameCompleteDIR); }
        }

        //SKILLS SECTION
        if (page == "1110" || page == "1111")
        {
            currentAudioSouce = trance;
            if (trance.clip == null) { trance.clip = Resources.Load<AudioClip>(tranceDIR); }
        }
        else if (page == "2702" || page == "2703" || page == "2704" || page == "2705" || page == "2706" || page == "2707" || page == "2708")
        {
            currentAudioSouce = bozo;
            if (bozo.clip == null) { bozo.clip = Resources.Load<AudioClip>(bozoDIR); }
        }
        else if (page == "1501" || page == "1502" || page == "1505")
        {
            currentAudioSouce = outdoors;
            if (outdoors.clip == null) { outdoors.clip = Resources.Load<AudioClip>(outdoorsDIR); }
        }
        else if (page == "1904" || page == "1905" || page == "1906" || page == "1907" || page == "1908")
        {
            currentAudioSouce = outdoors;
            if (outdoors.clip == null) { outdoors.clip = Resources.Load<AudioClip>(outdoorsDIR); }
        }
        else if (page == "1503" || page == "1504" || page == "1506" || page == "1507" || page == "1508" || page == "1509")
        {
            currentAudioSouce = shops;
            if (shops.clip == null) { shops.clip = Resources.Load<AudioClip>(shopsDIR); }
        }
        else if (page == "1112")
        {
            //princess soap opera
            currentAudioSouce = none;
            currentAudioSouce.clip = null;
        }

        // On this page the jukebox is switched off outright rather than only muted.
        if (page == "2001")
        {
            jukebox.jukeboxBtnClickFX.volume = 0; jukebox.jukeboxAudio.volume = 0;
            jukebox.jukeboxBtnClickFX.enabled = false; jukebox.jukeboxAudio.enabled = false;
        }

        //jukebox section
        if (loc != "04" && loc != "05" && loc != "06" && loc != "13" && loc != "14" && loc != "16" && loc != "17" && loc != "18"
            && page != "1901" && page != "1902" && page != "1903")
        {
            jukebox.jukeboxBtnClickFX.mute = true; jukebox.jukeboxAudio.mute = true;
        }
        else if (page != "1402" && page != "1400")
        { //for coffee quest where jukebox plays - untill other page
            jukebox.jukeboxBtnClickFX.mute = false; jukebox.jukeboxAudio.mute = false;
            if (loc == "04" || loc == "05" || loc == "13" || loc == "14" || loc == "16" || loc == "17" || loc == "18") { jukebox.nonMuffledJukeBox(); }
            else { jukebox.muffledJukeBox(); }
        }

        //if they all dont share a clip then stop all others and then play this one
        if (currentAudioSouce != lastAudioSouce)
        {
            volumeZeroAllThatShouldNotBePlaying();

            lastRoutineIN = faderIN(currentAudioSouce); StartCoroutine(lastRoutineIN);
            lastRoutineOUT = faderOUT(lastAudioSouce); StartCoroutine(lastRoutineOUT);
        }
        else if (currentAudioSouce == lastAudioSouce) { volumeZeroAll(); currentAudioSouce.volume = soundSettings.soundLevelMusic; }

        // Remembered so the next call can tell whether the track changed and which source to fade
        // out.
        lastAudioSouce = currentAudioSouce;
    }

    //fades new to desired vol
    IEnumerator faderIN(AudioSource fadeIn)
    {
        fadeIn.enabled = true;
        while (fadeIn.volume != musicMaxVol)
        {
            if (fadeIn.volume < musicMaxVol - 0.01)
            {
                fadeIn.volume = Mathf.Lerp(fadeIn.volume, musicMaxVol, .01f);
            }
            else
            {    //break out of loop when the number is roughly equal
                fadeIn.volume = musicMaxVol;
                break;
            }

            yield return null;
        }
    }

    //for this clip fade it out, set the last music volume to 0
    internal static IEnumerator faderOUT(AudioSource fadeOut)
    {
        while (fadeOut.volume >= 0)
        {
            if (fadeOut.volume > 0.015)
            {
                fadeOut.volume = Mathf.Lerp(fadeOut.volume, 0f, .02f);
            }
            else
            {    //break out of loop when the number is roughly equal
                Resources.UnloadAsset(fadeOut.clip);
                fadeOut.volume = 0;
                fadeOut.enabled = false;
                break;
            }

            yield return null;
        }
    }
}
