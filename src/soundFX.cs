/*
 * Picks and plays the sound effects for a story page, keyed by a page code string. checkSFX is the
 * entry point and must run on every page change: it stops the last delayed coroutine, silences and
 * clears the one-shot sources through turnAllOff, then sfx enables the immediate sounds and
 * special starts the delayed ones. Playback is never started with Play; a sound starts when its
 * source is enabled after a clip is assigned. A few looping sources (swoosh, droneBuzz, beepLoop,
 * the castle clock) are left running across runs of related pages.
 */
using UnityEngine;
using System.Collections;

public class soundFX : MonoBehaviour
{
    public AudioSource item, swoosh, slowHandClap, electrocution, zombie, doubleGunshot, singleGunshot,
        dialTone, glassBottle, penScrawl, keyUnlock, lightsOn,
        lollyCrunch, paperUnravel, material, drinkPour,
        carDoor, doorSlam, loudChimes, radioBuzz, staticNoise, staticLoop, fallDownStairs, droneBuzz, beepLoop,
        electricCrackles, castleClockAmbi,
        click, hover, comboClick, comboSuccess, beep, clickDeny;
    /// <summary>
    /// Static, so the flags are shared by every soundFX instance; each is set the first time its
    /// page grants the item sound.
    /// </summary>
    public static bool daisyDiaryGot, moonPoemGot;
    /// <summary>
    /// Holds only the most recently started coroutine, so checkSFX can cancel a delayed sound that
    /// has not fired yet.
    /// </summary>
    private IEnumerator lastRoutine;

    /// <summary>
    /// Paths passed to Resources.Load, so each must match an asset under a Resources folder or the
    /// load returns null.
    /// </summary>
    private string itemDIR = "SoundFXBunny/FXItem",
        swooshDIR = "SoundFXBunny/FXSwoosh",
        slowHandClapDIR = "SoundFXBunny/FXSlowHandClap",
        electrocutionDIR = "SoundFXBunny/FXElectrocution",
        zombieDIR = "SoundFXBunny/FXZombie",
        doubleGunshotDIR = "SoundFXBunny/FXDoubleGunshot",
        singleGunshotDIR = "SoundFXBunny/FXSingleGunshot",
        dialToneDIR = "SoundFXBunny/FXDialTone",
        glassBottleDIR = "SoundFXBunny/FXGlassBottle",
        penScrawlDIR = "SoundFXBunny/FXPenScrawl",
        keyUnlockDIR = "SoundFXBunny/FXKeyUnlock",
        lightsOnDIR = "SoundFXBunny/FXLightsOn",
        lollyCrunchDIR = "SoundFXBunny/FXLollyCrunch",
        paperUnravelDIR = "SoundFXBunny/FXPaperUnravel",
        materialDIR = "SoundFXBunny/FXMaterial",
        drinkPourDIR = "SoundFXBunny/FXDrinkPour",
        doorSlamDIR = "SoundFXBunny/FXDoorSlam",
        loudChimesDIR = "SoundFXBunny/FXClockChimes",
        radioBuzzDIR = "SoundFXBunny/FXRadioBuzz",
        fallDownStairsDIR = "SoundFXBunny/FXFallDownstairs",
        beepLoopDIR = "SoundFXBunny/FXBeepLoop",
        electricCracklesDIR = "SoundFXBunny/FXElectricCrackle",
        castleClockAmbiDIR = "SoundAmbiBunny/CastleFXClockTick";
    public static string carDoorDIR = "SoundFXBunny/FXCarDoor";

    /// <summary>
    /// Entry point per page change; the order matters because turnAllOff must clear sources before
    /// sfx and special re-enable the ones this page needs.
    /// </summary>
    public void checkSFX(string page)
    {
        // Without this, a gunshot timed for the previous page could fire several seconds after the
        // player has moved on.
        if (lastRoutine != null) StopCoroutine(lastRoutine);

        turnAllOff(page);

        sfx(page);
        special(page);
    }

    /// <summary>
    /// page must have at least two characters, since Substring(0, 2) throws otherwise.
    /// </summary>
    private void turnAllOff(string page)
    {
        // The swoosh clip is kept across pages 0002 to 0006, so special can skip reloading it.
        if (page != "0002" && page != "0003" && page != "0004" && page != "0005" && page != "0006") swoosh.clip = null;
        // droneBuzz and beepLoop stay enabled on their 33xx pages, so a loop already sounding is
        // not cut when moving between them, for example from 3303 to 3304.
        if (page != "3301" && page != "3302" && page != "3303" && page != "3304" && page != "3305" && page != "3307" && page != "3308" && page != "3309") droneBuzz.enabled = false;
        if (page != "3303" && page != "3304" && page != "3305" && page != "3307" && page != "3309") beepLoop.enabled = false;
        // Every page whose code starts with "24" keeps the clock ambience; any other page stops it
        // and drops its clip.
        if (page.Substring(0, 2) != "24") { castleClockAmbi.enabled = false; castleClockAmbi.clip = null; }

        // Disabling every one-shot source means a sound from the previous page cannot carry over;
        // sfx re-enables only what the new page lists.
        item.enabled = false; swoosh.enabled = false;
        slowHandClap.enabled = false; electrocution.enabled = false; zombie.enabled = false; doubleGunshot.enabled = false; singleGunshot.enabled = false;
        dialTone.enabled = false; glassBottle.enabled = false; penScrawl.enabled = false; keyUnlock.enabled = false; lightsOn.enabled = false;
        lollyCrunch.enabled = false; paperUnravel.enabled = false; material.enabled = false;
        drinkPour.enabled = false;
        carDoor.enabled = false;
        doorSlam.enabled = false; loudChimes.enabled = false; radioBuzz.enabled = false;
        staticNoise.enabled = false; staticLoop.enabled = false; fallDownStairs.enabled = false; electricCrackles.enabled = false;

        item.clip = null;
        slowHandClap.clip = null; electrocution.clip = null; zombie.clip = null; doubleGunshot.clip = null; singleGunshot.clip = null;
        dialTone.clip = null; glassBottle.clip = null; penScrawl.clip = null; keyUnlock.clip = null; lightsOn.clip = null;
        lollyCrunch.clip = null; paperUnravel.clip = null; material.clip = null;
        drinkPour.clip = null;
        carDoor.clip = null;
        doorSlam.clip = null; loudChimes.clip = null; radioBuzz.clip = null;
        fallDownStairs.clip = null; electricCrackles.clip = null;
    }

    /// <summary>
    /// The first else-if chain allows at most one of its sounds per page, while the later
    /// independent checks can add beepLoop, droneBuzz, the clock and the item sound on top. For
    /// example, "2004" gets the zombie sound from the chain plus the item sound.
    /// </summary>
    public void sfx(string page)
    {
        if (page == "0207" || page == "1902" || page == "2002" || page == "2003" || page == "2004" || page == "2005" || page == "2006" || page == "2007")
        { zombie.clip = Resources.Load<AudioClip>(zombieDIR); zombie.enabled = true; }
        else if (page == "0607" || page == "1206" || page == "1207" || page == "1803" || page == "3004" || page == "3011")
        { material.clip = Resources.Load<AudioClip>(materialDIR); material.enabled = true; }
        else if (page == "0202")
        { slowHandClap.clip = Resources.Load<AudioClip>(slowHandClapDIR); slowHandClap.enabled = true; }
        else if (page == "0205")
        { electrocution.clip = Resources.Load<AudioClip>(electrocutionDIR); electrocution.enabled = true; }
        else if (page == "0703" || page == "1505" || page == "2905")
        { doubleGunshot.clip = Resources.Load<AudioClip>(doubleGunshotDIR); doubleGunshot.enabled = true; }
        else if (page == "0304")
        { dialTone.clip = Resources.Load<AudioClip>(dialToneDIR); dialTone.enabled = true; }
        else if (page == "0407")
        { glassBottle.clip = Resources.Load<AudioClip>(glassBottleDIR); glassBottle.enabled = true; }
        else if (page == "0602" || page == "1602" || page == "1703" || page == "1803")
        { penScrawl.clip = Resources.Load<AudioClip>(penScrawlDIR); penScrawl.enabled = true; }
        else if (page == "0705" || page == "2108" || page == "2903")
        { keyUnlock.clip = Resources.Load<AudioClip>(keyUnlockDIR); keyUnlock.enabled = true; }
        else if (page == "0902")
        { lightsOn.clip = Resources.Load<AudioClip>(lightsOnDIR); lightsOn.enabled = true; }
        else if (page == "1003" || page == "1601")
        { lollyCrunch.clip = Resources.Load<AudioClip>(lollyCrunchDIR); lollyCrunch.enabled = true; }
        else if (page == "1105")
        { paperUnravel.clip = Resources.Load<AudioClip>(paperUnravelDIR); paperUnravel.enabled = true; }
        else if (page == "1302")
        { drinkPour.clip = Resources.Load<AudioClip>(drinkPourDIR); drinkPour.enabled = true; }
        else if (page == "2101" || page == "2701")
        { doorSlam.clip = Resources.Load<AudioClip>(doorSlamDIR); doorSlam.enabled = true; }
        else if (page == "2409")
        { loudChimes.clip = Resources.Load<AudioClip>(loudChimesDIR); loudChimes.enabled = true; }
        else if (page == "2501")
        { radioBuzz.clip = Resources.Load<AudioClip>(radioBuzzDIR); radioBuzz.enabled = true; }
        else if (page == "2706" || page == "2707" || page == "2803" || page == "2804" || page == "2806")
        { fallDownStairs.clip = Resources.Load<AudioClip>(fallDownStairsDIR); fallDownStairs.enabled = true; }
        else if (page == "3306")
        { electricCrackles.clip = Resources.Load<AudioClip>(electricCracklesDIR); electricCrackles.enabled = true; }

        // These are the same pages turnAllOff leaves beepLoop enabled on, so the loop continues
        // between them.
        if (page == "3303" || page == "3304" || page == "3305" || page == "3307" || page == "3309")
        { beepLoop.clip = Resources.Load<AudioClip>(beepLoopDIR); beepLoop.enabled = true; }

        // Only enabling is done here; no clip is assigned to droneBuzz in this class.
        if (page == "3301" || page == "3302" || page == "3303" || page == "3304" || page == "3305" || page == "3307" || page == "3308" || page == "3309")
        { droneBuzz.enabled = true; }

        // For example, "2409" matches here and also gets loudChimes from the chain above.
        if (page.Substring(0, 2) == "24")
        {
            castleClockAmbi.clip = Resources.Load<AudioClip>(castleClockAmbiDIR);
            castleClockAmbi.enabled = true;
        }

        if (page == "0403" || page == "0506" || page == "0508" || page == "0602" || page == "0802" || page == "0902" || page == "1104" || page == "1109"
            || page == "1509" || page == "1302" || page == "1404" || page == "2004" || page == "3001" || page == "2403" || page == "2308"
            || page == "2604" || page == "2506" || page == "2104" || page == "2105")
        { item.clip = Resources.Load<AudioClip>(itemDIR); item.enabled = true; }
        //skills/moon
        if (page == "2503" && !daisyDiaryGot) { item.clip = Resources.Load<AudioClip>(itemDIR); item.enabled = true; daisyDiaryGot = true; }
        // These flags are saved with the game and cleared by a new game, so the item sound for the
        // diary and the poem plays only the first time those pages are seen in a game.
        if (page == "2402" && !moonPoemGot) { item.clip = Resources.Load<AudioClip>(itemDIR); item.enabled = true; moonPoemGot = true; }
    }

    /// <summary>
    /// Each branch stores its coroutine in lastRoutine before starting it, which is what lets the
    /// next checkSFX call stop it.
    /// </summary>
    private void special(string page)
    {
        //delayed sfx
        if (page == "0301") { lastRoutine = delayedSFX1(); StartCoroutine(lastRoutine); }
        else if (page == "2515") { lastRoutine = delayedSFX2(); StartCoroutine(lastRoutine); }
        else if (page == "2906") { lastRoutine = delayedSFX3(); StartCoroutine(lastRoutine); }
        else if (page == "1008") { lastRoutine = delayedSFX4(); StartCoroutine(lastRoutine); }
        else if (page == "3006" || page == "3012") { lastRoutine = delayedSFX5(); StartCoroutine(lastRoutine); } 
        //static
        if (page == "2703" || page == "2704") { lastRoutine = staticNoiseRoutine(); StartCoroutine(lastRoutine); }
        else if (page == "2705") { lastRoutine = staticLoopRoutine(); StartCoroutine(lastRoutine); }
        // swooosh
        if (page == "0002" || page == "0003" || page == "0004" || page == "0005" || page == "0006")
        {
            // turnAllOff keeps the swoosh clip on these pages, so the asset is loaded once on the
            // first of them and reused on the rest.
            if (swoosh.clip==null) { swoosh.clip = Resources.Load<AudioClip>(swooshDIR); }
            // The 0.2 second wait in swoooshRoutine lets the source be enabled again after
            // turnAllOff disabled it in the same call.
            lastRoutine = swoooshRoutine(); StartCoroutine(lastRoutine); 
        }
    }

    //specials
    IEnumerator delayedSFX1()
    {
        // Clips are assigned up front while the sources stay disabled; the sounds only start when
        // enabled after the waits.
        doubleGunshot.clip = Resources.Load<AudioClip>(doubleGunshotDIR);
        singleGunshot.clip = Resources.Load<AudioClip>(singleGunshotDIR);
        yield return new WaitForSeconds(4);
        doubleGunshot.enabled = true;
        // The waits add up, so the single shot sounds 9 seconds after the page opens (4 + 5).
        yield return new WaitForSeconds(5);
        singleGunshot.enabled = true;
    }

    IEnumerator delayedSFX2()
    {
        doorSlam.clip = Resources.Load<AudioClip>(doorSlamDIR);
        doubleGunshot.clip = Resources.Load<AudioClip>(doubleGunshotDIR);
        yield return new WaitForSeconds(5);
        doorSlam.enabled = true;
        // The door slams at 5 seconds and the gunshot follows at 12 seconds (5 + 7).
        yield return new WaitForSeconds(7);
        doubleGunshot.enabled = true;
    }

    IEnumerator delayedSFX3()
    {
        doubleGunshot.clip = Resources.Load<AudioClip>(doubleGunshotDIR);
        yield return new WaitForSeconds(5);
        doubleGunshot.enabled = true;
    }

    IEnumerator delayedSFX4()
    {
        doubleGunshot.clip = Resources.Load<AudioClip>(doubleGunshotDIR);
        // Cancelled by checkSFX if the page changes within these 10 seconds, in which case the
        // shot never plays.
        yield return new WaitForSeconds(10);
        doubleGunshot.enabled = true;
    }

    IEnumerator delayedSFX5()
    {
        doubleGunshot.clip = Resources.Load<AudioClip>(doubleGunshotDIR);
        yield return new WaitForSeconds(10);
        doubleGunshot.enabled = true;
    }

    /// <summary>
    /// staticNoise and staticLoop get no clip in this class; only their enabled state is switched,
    /// after a 0.2 second delay.
    /// </summary>
    IEnumerator staticNoiseRoutine()
    {
        yield return new WaitForSeconds(0.2f);
        staticNoise.enabled = true;
    }

    IEnumerator staticLoopRoutine()
    {
        yield return new WaitForSeconds(0.2f);
        staticLoop.enabled = true;
    }

    IEnumerator swoooshRoutine()
    {
        yield return new WaitForSeconds(0.2f);
        swoosh.enabled = true;
    }
}
