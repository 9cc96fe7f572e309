/*
 * Drives location ambience and timed random effects for a page-based story: checkAmbi takes a page
 * code, ambi maps its first two digits (plus some whole-page overrides) to one looping ambience
 * source, and special starts the matching coroutine for one-shot effects or scripted page
 * sequences. The chosen source is kept in the static currentAudioSouce and, across calls, in
 * lastAudioSouce; a change cross-fades between them, while an unchanged source is just set to the
 * ambient volume. Clips are pulled from Resources on demand and the fade-out unloads them.
 * Coroutine handles are kept in fields so the next page change can stop them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class soundAmbi : MonoBehaviour
{
    /// <summary>
    /// Shared across instances: the ambience source picked for the current page, compared with
    /// lastAudioSouce to decide between a cross-fade and a plain volume reset.
    /// </summary>
    public static AudioSource currentAudioSouce;
    public static AudioSource lastAudioSouce;

    public AudioSource outsideAmbi;
    public AudioSource pubAmbi;
    public AudioSource pubMuffledAmbi;
    public AudioSource shopsAmbi;
    public AudioSource dryCleanersAmbi;
    public AudioSource castleDankAmbi;
    public AudioSource rampartsAmbi;
    public AudioSource carAmbi;
    public AudioSource castleAmbi;
    /// <summary>
    /// Placeholder source used when a page has no ambience, so current and last always hold a
    /// source that can be compared and faded like the real ones.
    /// </summary>
    public AudioSource none;

    /// <summary>
    /// Single source shared by every effect loop and page sequence; each one swaps its clip and
    /// re-enables it, so only one effect sounds at a time.
    /// </summary>
    public AudioSource randomFXOneShot;

    WaitForSeconds wait = new WaitForSeconds(0.3f);
    /// <summary>
    /// Handles of the last fade-in, fade-out and effect coroutines, kept so the next page change
    /// can stop them before they fight over volumes.
    /// </summary>
    IEnumerator lastRoutineIN;
    IEnumerator lastRoutineOUT;
    IEnumerator ambiRoutine;

    /// <summary>
    /// First two characters of the page code; they pick the location.
    /// </summary>
    string loc;
    /// <summary>
    /// Target volume for fades, the ambient setting rounded to two places in checkAmbi.
    /// </summary>
    float ambiMaxVol;
    /// <summary>
    /// Reused by every effect loop for its random delay in seconds and its clip index.
    /// </summary>
    int randomWait;
    int randomSound;
    soundFX soundFX;
    jukebox jukebox;


    /// <summary>
    /// Paths for Resources.Load, relative to a Resources folder; clips are loaded when needed
    /// rather than held from the start.
    /// </summary>
    string outsideAmbiDIR = "SoundAmbiBunny/OutsideAmbience";
    string pubAmbiDIR = "SoundAmbiBunny/PubFXChatter";
    string pubMuffledAmbiDIR = "SoundAmbiBunny/PubFXMuffledPubChatter";
    string shopsAmbiDIR = "SoundAmbiBunny/ShopRadio&Typing";
    string dryCleanersAmbiDIR = "SoundAmbiBunny/DryCleanersAmbience";
    string castleDankAmbiDIR = "SoundAmbiBunny/CastleDankAmbience";
    string rampartsAmbiDIR = "SoundAmbiBunny/RampartsAmbience";
    string carAmbiDIR = "SoundAmbiBunny/FXCarEngine";
    string castleAmbiDIR = "SoundAmbiBunny/AmbiCastle";

    string castleFloorCreakDIR = "SoundAmbiBunny/CastleFXFloorcreak";
    string castleFootstepsDIR = "SoundAmbiBunny/CastleFXFootsteps";
    string castleDoorCreakDIR = "SoundAmbiBunny/CastleFXCreakyDoor";

    string pubDoorslamDIR = "SoundFXBunny/FXDoorSlam";
    string pubGlassBottleDIR = "SoundFXBunny/FXGlassBottle";
    string pubPoolBalls1DIR = "SoundAmbiBunny/PubFXPoolBalls";
    string pubPoolBalls2DIR = "SoundAmbiBunny/PubFXPoolBalls2";
    string pubDrinkPourDIR = "SoundFXBunny/FXDrinks";

    string pubMuffledDoorslamDIR = "SoundAmbiBunny/PubFXMuffledDoorSlam";
    string pubMuffledGlassBottleDIR = "SoundAmbiBunny/PubFXMuffledGlassBottle";
    string pubMuffledPoolBalls1DIR = "SoundAmbiBunny/PubFXMuffledPoolBalls";
    string pubMuffledPoolBalls2DIR = "SoundAmbiBunny/PubFXMuffledPoolBalls2";
    string pubMuffledDrinkPourDIR = "SoundAmbiBunny/PubFXMuffledDrinkPour";
    string pubMuffledFootstepsDIR = "SoundAmbiBunny/PubFXMuffledFootsteps";

    string footstepsDIR = "SoundAmbiBunny/FXFootsteps";
    string coughDIR = "SoundAmbiBunny/FXCough";
    string muffledCoughDIR = "SoundAmbiBunny/FXMuffledCough";
    string ozzyStepsDIR = "SoundFXBunny/FXOzzySteps";
    string ozzyCoughDIR = "SoundFXBunny/FXSingleCough";
    string ozzyMicFeedbackDIR = "SoundFXBunny/FXMicFeedback";


    //-------------------------------------
    void Awake(){
        // Starting from none means the first page counts as a change, so its ambience fades in
        // instead of jumping to full volume.
        lastAudioSouce = none;
        // Located once here; startCAR and stopCAR use soundFX's car door, while page1401 and
        // page1400 mute and unmute the jukebox.
        soundFX = FindObjectOfType<soundFX>();
        jukebox = FindObjectOfType<jukebox>();
    }


    //-------------------------------------
    void volumeZeroAll(){ //set all volumes to 0
        // Silences every location source and the effect source; used when the ambience stays the
        // same, after which only the current source is raised again.
        outsideAmbi.volume = 0;
        pubAmbi.volume = 0;
        pubMuffledAmbi.volume = 0;
        shopsAmbi.volume = 0;
        dryCleanersAmbi.volume = 0;
        castleDankAmbi.volume = 0;
        rampartsAmbi.volume = 0;
        carAmbi.volume = 0;
        castleAmbi.volume = 0;
        carAmbi.volume = 0;
        randomFXOneShot.volume = 0;
    }


    //-------------------------------------
    void volumeZeroAllThatShouldNotBePlaying(){ //go thourgh all audiosourse and makes shure that they should be playing and if not then set it to zero
        // A source is cleared only if it still has volume and is neither the new one nor the
        // previous one, because the previous one is about to be faded out by fadeOUT and must keep
        // its volume and clip until then.
        if(outsideAmbi.volume != 0 && currentAudioSouce != outsideAmbi && lastAudioSouce != outsideAmbi){
            outsideAmbi.clip = null;
            outsideAmbi.volume = 0;
            outsideAmbi.enabled = false;
        }
        if(pubAmbi.volume != 0 && currentAudioSouce != pubAmbi && lastAudioSouce != pubAmbi){
            pubAmbi.clip = null;
            pubAmbi.volume = 0;
            pubAmbi.enabled = false;
            StopCoroutine("page1401");
            StopCoroutine("page1400");
            StopCoroutine("ozzySpeachTalking");
            StopCoroutine("pub");
        }
        if(pubMuffledAmbi.volume != 0 && currentAudioSouce != pubMuffledAmbi && lastAudioSouce != pubMuffledAmbi){
            pubMuffledAmbi.clip = null;
            pubMuffledAmbi.volume = 0;
            pubMuffledAmbi.enabled = false;
            StopCoroutine("pubMuff");
        }
        if(shopsAmbi.volume != 0 && currentAudioSouce != shopsAmbi && lastAudioSouce != shopsAmbi){
            shopsAmbi.clip = null;
            shopsAmbi.volume = 0;
            shopsAmbi.enabled = false;
            StopCoroutine("shops");
        }
        if(dryCleanersAmbi.volume != 0 && currentAudioSouce != dryCleanersAmbi && lastAudioSouce != dryCleanersAmbi){
            dryCleanersAmbi.clip = null;
            dryCleanersAmbi.volume = 0;
            dryCleanersAmbi.enabled = false;
        }
        if(castleDankAmbi.volume != 0 && currentAudioSouce != castleDankAmbi && lastAudioSouce != castleDankAmbi){
            castleDankAmbi.clip = null;
            castleDankAmbi.volume = 0;
            castleDankAmbi.enabled = false;
        }
        if(rampartsAmbi.volume != 0 && currentAudioSouce != rampartsAmbi && lastAudioSouce != rampartsAmbi){
            rampartsAmbi.clip = null;
            rampartsAmbi.volume = 0;
            rampartsAmbi.enabled = false;
        }
        if(carAmbi.volume != 0 && currentAudioSouce != carAmbi && lastAudioSouce != carAmbi){
            carAmbi.clip = null;
            carAmbi.volume = 0;
            carAmbi.enabled = false;
        }
        if(castleAmbi.volume != 0 && currentAudioSouce != castleAmbi && lastAudioSouce != castleAmbi){
            castleAmbi.clip = null;
            castleAmbi.volume = 0;
            castleAmbi.enabled = false;
            StopCoroutine("castle");
        }

        // The effect source is muted here whichever ambience is kept.
        randomFXOneShot.volume = 0;
    }


    //-------------------------------------
    public void checkAmbi(string page){ //called when changing pages
        // Rounded because fadeIN compares the volume to this value for equality; a setting of
        // 0.756 gives 0.76. It must be set before ambi starts a fade, and special runs after ambi
        // because it branches on the source ambi chose.
        ambiMaxVol = (float)System.Math.Round(soundSettings.soundLevelAmbi, 2);
        ambi(page); //checks if need to change ambiance
        special(page);
    }

    public void ambi(string page){ //checks if need to change ambiance
        // Stops the previous page's routines first, so an unfinished fade or effect loop does not
        // keep changing volumes after the switch.
        if(ambiRoutine != null){StopCoroutine(ambiRoutine);}
        if(lastRoutineIN != null){StopCoroutine(lastRoutineIN);}
        if(lastRoutineOUT != null){StopCoroutine(lastRoutineOUT);}

        // Page codes need at least two characters, or Substring throws. Page 1401, for example,
        // gives loc 14, which selects the pub ambience.
        loc = page.Substring(0,2);
        // A location not listed below keeps none, which fades out whatever was playing.
        currentAudioSouce = none; //if no loc
        
        // The car engine stays enabled only on the pages that run the car sequence; every other
        // page turns it off.
        if(page != "1905" && page != "1906" && page != "1907" && page != "1908" && page != "2001"){
            carAmbi.enabled = false;
        }

        // Location table: each group of two-digit prefixes maps to one ambience source and loads
        // its clip.
        if(loc == "00" || loc == "01" ||  loc == "02" || loc == "03" || loc == "07" || loc == "20"){
            currentAudioSouce = outsideAmbi;
            outsideAmbi.clip = (AudioClip)Resources.Load(outsideAmbiDIR, typeof(AudioClip));
        } else if(loc == "04" || loc == "05" || loc == "13" || loc == "14" || loc == "16" || loc == "17" || loc == "18"){
            currentAudioSouce = pubAmbi;
            pubAmbi.clip = (AudioClip)Resources.Load(pubAmbiDIR, typeof(AudioClip));
        } else if(loc == "06" || loc == "19"){
            currentAudioSouce = pubMuffledAmbi;
            pubMuffledAmbi.clip = (AudioClip)Resources.Load(pubMuffledAmbiDIR, typeof(AudioClip));
        } else if(loc == "08" || loc == "10" || loc == "11"){
            currentAudioSouce = shopsAmbi;
            shopsAmbi.clip = (AudioClip)Resources.Load(shopsAmbiDIR, typeof(AudioClip));
        } else if(loc == "09" || loc == "12"){
            currentAudioSouce = dryCleanersAmbi;
            dryCleanersAmbi.clip = (AudioClip)Resources.Load(dryCleanersAmbiDIR, typeof(AudioClip));
        } else if(loc == "25" || loc == "26" || loc == "27"){
            currentAudioSouce = castleDankAmbi;
            castleDankAmbi.clip = (AudioClip)Resources.Load(castleDankAmbiDIR, typeof(AudioClip));
        } else if(loc == "33"){
            currentAudioSouce = rampartsAmbi;
            rampartsAmbi.clip = (AudioClip)Resources.Load(rampartsAmbiDIR, typeof(AudioClip));
        } else if(loc == "21" || loc == "22" || loc == "23" || loc == "24" || loc == "28" || loc == "29" || loc == "30" || loc == "31" || loc == "32" || loc == "34"){
            currentAudioSouce = castleAmbi;
            castleAmbi.clip = (AudioClip)Resources.Load(castleAmbiDIR, typeof(AudioClip));
        }
        //-------
        if(page == "1112" || page == "1501" || page == "1502" || page == "1505" || page == "1904" || page == "1905" || page == "1906" || page == "1907" || page == "1908" || page == "2001"){
            // These whole-page overrides run after the location table and win over it. Page 1904
            // first maps through loc 19 to the muffled pub, then is switched here to the outside
            // ambience; page 1402 maps to the pub and is switched to no ambience.
            currentAudioSouce = outsideAmbi;
            outsideAmbi.clip = (AudioClip)Resources.Load(outsideAmbiDIR, typeof(AudioClip));
        } else if (page == "1402"){
            currentAudioSouce = none;
            currentAudioSouce.clip = null;
        } else if (page == "3502"){
            currentAudioSouce = castleAmbi;
            castleAmbi.clip = (AudioClip)Resources.Load(castleAmbiDIR, typeof(AudioClip));
        }
        //-------

        if(currentAudioSouce != lastAudioSouce){ //if its diffrent
            
            // Different source: stray sources are cleared, then the new one fades in while the
            // previous one fades out at the same time.
            volumeZeroAllThatShouldNotBePlaying();
            randomFXOneShot.volume = 0;

            lastRoutineIN = fadeIN(currentAudioSouce);
            StartCoroutine(lastRoutineIN);
            lastRoutineOUT = fadeOUT(lastAudioSouce);
            StartCoroutine(lastRoutineOUT);

        } else if(currentAudioSouce == lastAudioSouce) { //if same as last audio don't fade it but keep volume aleive
            
            // Same source: everything is zeroed and only the current source is set back to the
            // ambient level, which also applies a changed volume setting at once.
            volumeZeroAll();
            randomFXOneShot.volume = 0;

            currentAudioSouce.volume = soundSettings.soundLevelAmbi; //do not touch
        }

        lastAudioSouce = currentAudioSouce;
    }

    /// <summary>
    /// Each frame moves the volume one percent of the way to ambiMaxVol; with a target of 1 it goes
    /// 0, 0.01, 0.0199 and so on. Once within 0.01 of the target, or if it starts above it (0.9
    /// with a target of 0.5 snaps to 0.5), the volume is set to the target and the loop ends.
    /// </summary>
    IEnumerator fadeIN(AudioSource fadeIn){ //called to fade in new
        fadeIn.enabled = true;
        while(fadeIn.volume != ambiMaxVol){
            if(fadeIn.volume < ambiMaxVol - 0.01){
                fadeIn.volume = Mathf.Lerp(fadeIn.volume, ambiMaxVol, 0.01f);
            } else {
                fadeIn.volume = ambiMaxVol;
                break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Each frame keeps 98 percent of the volume, 1.0 to 0.98 to 0.9604, taking about 208 frames
    /// from full volume; at 0.015 or below the clip is unloaded from memory, the volume zeroed and
    /// the source disabled.
    /// </summary>
    IEnumerator fadeOUT(AudioSource fadeOut){ //called to fade out old
        while(fadeOut.volume >= 0){
            if(fadeOut.volume > 0.015){
                fadeOut.volume = Mathf.Lerp(fadeOut.volume, 0, 0.02f);
            } else {
                Resources.UnloadAsset(fadeOut.clip); //unload clip
                fadeOut.volume = 0;
                fadeOut.enabled = false;
                break;
            }
            yield return null;
        }
    }


    //-------------------------------------
    void special(string page){ //called when need to check for special audio
        // One effect routine at a time is tracked through ambiRoutine; the previous one is stopped
        // before a new one is chosen.
        if(ambiRoutine != null){StopCoroutine(ambiRoutine);}

        // Page 1401 is left out because page1401 below fades the pub out and plays its own
        // sequence.
        if(currentAudioSouce == pubAmbi && page != "1401"){
            ambiRoutine = pub();
            StartCoroutine(ambiRoutine);
        } else if (currentAudioSouce == pubMuffledAmbi){
            ambiRoutine = pubMuff();
            StartCoroutine(ambiRoutine);
        } else if (currentAudioSouce == shopsAmbi){
            ambiRoutine = shops();
            StartCoroutine(ambiRoutine);
        } else if (currentAudioSouce == castleAmbi){
            ambiRoutine = castle();
            StartCoroutine(ambiRoutine);
        }

        // 1904 runs the door and engine start, 2001 the engine stop; on both pages ambi has chosen
        // the outside ambience, so no location loop was started above.
        if (page == "1904"){
            ambiRoutine = startCAR();
            StartCoroutine(ambiRoutine);
        }

        if (page == "2001"){
            ambiRoutine = stopCAR();
            StartCoroutine(ambiRoutine);
        }

        // On the pages in the middle of the car sequence the engine plays at the ambient level
        // straight away, without waiting for startCAR.
        if(page == "1905" || page == "1906" || page == "1907" || page == "1908" || page == "2001"){
            carAmbi.volume = soundSettings.soundLevelAmbi;
            carAmbi.clip = (AudioClip)Resources.Load(carAmbiDIR, typeof(AudioClip));
            carAmbi.enabled = true;
        }

        if(page == "1401"){
            ambiRoutine = page1401();
            StartCoroutine(ambiRoutine);
        }
        if(page == "1402"){
            ambiRoutine = ozzySpeachTalking();
            StartCoroutine(ambiRoutine);
        }
        // Page 1400 maps to the pub, so the pub loop just started is stopped and replaced by the
        // entry sequence, which starts the pub loop itself later.
        if(page == "1400"){
            if(ambiRoutine != null){StopCoroutine(ambiRoutine);} 
            if(ambiRoutine != null){StopCoroutine(ambiRoutine);} 
            ambiRoutine = page1400();
            StartCoroutine(ambiRoutine);
        }
        if(page == "3103"){
            // Stops the castle loop started above, as on page 1400, so it is not left running
            // where ambiRoutine can no longer reach it.
            if(ambiRoutine != null){StopCoroutine(ambiRoutine);}
            ambiRoutine = page3103();
            StartCoroutine(ambiRoutine);
        }
        
    }

    /// <summary>
    /// Scripted pub exit: after 3 seconds it mutes the jukebox and fades the pub out at the same
    /// rate as fadeOUT, then plays steps, a cough and mic feedback in turn before handing over to
    /// the repeating speech loop.
    /// </summary>
    IEnumerator page1401(){
        yield return new WaitForSeconds(3);
        jukebox.jukeboxBtnClickFX.mute = true;
        jukebox.jukeboxAudio.mute = true;

        // Stops the pub fade-in started by ambi so it does not raise the volume while this loop
        // lowers it.
        StopCoroutine(lastRoutineIN);

        while(currentAudioSouce.volume >= 0){
            if(currentAudioSouce.volume > 0.015){
                currentAudioSouce.volume = Mathf.Lerp(currentAudioSouce.volume, 0, 0.02f);
            } else {
                Resources.UnloadAsset(currentAudioSouce.clip); //unload clip
                currentAudioSouce.volume = 0;
                currentAudioSouce.enabled = false;
                break;
            }
            yield return null;
        }

        // Disabling, swapping the clip and re-enabling restarts the shared source on the new clip,
        // with no Play call; every effect below uses this pattern.
        randomFXOneShot.enabled = false;
        randomFXOneShot.volume = soundSettings.soundLevelAmbi; //do not touch
        randomFXOneShot.clip = (AudioClip)Resources.Load(ozzyStepsDIR, typeof(AudioClip));
        randomFXOneShot.enabled = true;
        yield return new WaitForSeconds(4);

        randomFXOneShot.enabled = false;
        randomFXOneShot.clip = (AudioClip)Resources.Load(ozzyCoughDIR, typeof(AudioClip));
        randomFXOneShot.enabled = true;
        yield return new WaitForSeconds(0.8f);

        randomFXOneShot.enabled = false;
        randomFXOneShot.clip = (AudioClip)Resources.Load(ozzyMicFeedbackDIR, typeof(AudioClip));
        randomFXOneShot.enabled = true;
        yield return new WaitForSeconds(2);

        // Stored in ambiRoutine so a later page change can stop the speech loop.
        ambiRoutine = ozzySpeachTalking();
        StartCoroutine(ambiRoutine);
    }

    /// <summary>
    /// Plays steps for 4 seconds, restores the pub ambience and its effect loop, unmutes the
    /// jukebox muted by page1401, then raises the pub toward ambiMaxVol.
    /// </summary>
    IEnumerator page1400(){ //the intro on route (pub to ozzy)
        randomFXOneShot.enabled = false;
        randomFXOneShot.volume = soundSettings.soundLevelAmbi; //do not touch
        randomFXOneShot.clip = (AudioClip)Resources.Load(ozzyStepsDIR, typeof(AudioClip));
        randomFXOneShot.enabled = true;
        yield return new WaitForSeconds(4);

        randomFXOneShot.clip = null;
        currentAudioSouce = pubAmbi;
        pubAmbi.clip = (AudioClip)Resources.Load(pubAmbiDIR, typeof(AudioClip));
        ambiRoutine = pub();
        StartCoroutine(ambiRoutine);

        jukebox.jukeboxBtnClickFX.mute = false;
        jukebox.jukeboxAudio.mute = false;

        // Raises the pub and effect sources together; the loop ends as soon as either reaches
        // ambiMaxVol. The effect volume is computed from the pub's current volume, not from its
        // own.
        while(currentAudioSouce.volume < ambiMaxVol && randomFXOneShot.volume < ambiMaxVol){
            if(currentAudioSouce.volume < ambiMaxVol - 0.01){
                currentAudioSouce.volume = Mathf.Lerp(currentAudioSouce.volume, ambiMaxVol, 0.01f);
            }
            if(randomFXOneShot.volume < ambiMaxVol - 0.01){
                randomFXOneShot.volume = Mathf.Lerp(currentAudioSouce.volume, ambiMaxVol, 0.01f);
            }
            yield return null;
        }
    }

    /// <summary>
    /// Every 10 to 20 seconds (integer Range excludes its upper bound) plays a cough or mic
    /// feedback with even odds, then after 4 seconds starts a fresh copy of itself.
    /// </summary>
    IEnumerator ozzySpeachTalking(){
        randomFXOneShot.enabled = false;
        randomFXOneShot.volume = soundSettings.soundLevelAmbi; //do not touch
        randomWait = Random.Range(10, 21);
        randomSound = Random.Range(0, 2);
        yield return new WaitForSeconds(randomWait);

        if( randomSound == 0){
            randomFXOneShot.clip = (AudioClip)Resources.Load(ozzyCoughDIR, typeof(AudioClip));
        } else if (randomSound == 1){
            randomFXOneShot.clip = (AudioClip)Resources.Load(ozzyMicFeedbackDIR, typeof(AudioClip));
        } 
        randomFXOneShot.enabled = true;

        yield return new WaitForSeconds(4);

        // Each loop restarts by storing a new instance in ambiRoutine before this one ends, so
        // stopping ambiRoutine reaches the live instance.
        ambiRoutine = ozzySpeachTalking();
        StartCoroutine(ambiRoutine);
    }

    /// <summary>
    /// Car start timeline: the door clip loads at once, the door plays at 5 seconds, the engine
    /// joins at 6 and the door source is disabled at 7.
    /// </summary>
    IEnumerator startCAR(){ //called on doorslam
        soundFX.carDoor.clip = (AudioClip)Resources.Load(soundFX.carDoorDIR, typeof(AudioClip));
        yield return new WaitForSeconds(5);

        soundFX.carDoor.volume = soundSettings.soundLevelAmbi; //do not touch
        soundFX.carDoor.enabled = true;
        yield return new WaitForSeconds(1);

        carAmbi.clip = (AudioClip)Resources.Load(carAmbiDIR, typeof(AudioClip));
        carAmbi.enabled = true;
        carAmbi.volume = soundSettings.soundLevelAmbi; //do not touch

        yield return new WaitForSeconds(1);
        soundFX.carDoor.enabled = false;
    }

    /// <summary>
    /// Car stop timeline: the engine is kept on for 5 seconds, the door plays at 6 and its source
    /// is disabled at 7; the door volume is not set here.
    /// </summary>
    IEnumerator stopCAR(){ //called on doorslam
        soundFX.carDoor.clip = (AudioClip)Resources.Load(soundFX.carDoorDIR, typeof(AudioClip));
        carAmbi.enabled = true;
        yield return new WaitForSeconds(5);

        carAmbi.enabled = false;
        yield return new WaitForSeconds(1);

        soundFX.carDoor.enabled = true;
        yield return new WaitForSeconds(1);

        soundFX.carDoor.enabled = false;
    }

    /// <summary>
    /// Waits 5 to 10 seconds, then plays one of seven pub clips picked with equal odds; with a wait
    /// of 7 the clip plays at 7 seconds and the next copy starts at 11, disabling the source first.
    /// </summary>
    IEnumerator pub(){
        randomFXOneShot.enabled = false;
        randomFXOneShot.volume = soundSettings.soundLevelAmbi; //do not touch
        randomWait = Random.Range(5, 11);
        randomSound = Random.Range(0, 7);
        yield return new WaitForSeconds(randomWait);

        if( randomSound == 0){
            randomFXOneShot.clip = (AudioClip)Resources.Load(pubDoorslamDIR, typeof(AudioClip));
        } else if (randomSound == 1){
            randomFXOneShot.clip = (AudioClip)Resources.Load(pubGlassBottleDIR, typeof(AudioClip));
        } else if (randomSound == 2){
            randomFXOneShot.clip = (AudioClip)Resources.Load(pubDrinkPourDIR, typeof(AudioClip));
        } else if (randomSound == 3){
            randomFXOneShot.clip = (AudioClip)Resources.Load(pubPoolBalls1DIR, typeof(AudioClip));
        } else if (randomSound == 4){
            randomFXOneShot.clip = (AudioClip)Resources.Load(pubPoolBalls2DIR, typeof(AudioClip));
        } else if (randomSound == 5){
            randomFXOneShot.clip = (AudioClip)Resources.Load(coughDIR, typeof(AudioClip));
        } else if (randomSound == 6){
            randomFXOneShot.clip = (AudioClip)Resources.Load(footstepsDIR, typeof(AudioClip));
        } 
        randomFXOneShot.enabled = true;

        yield return new WaitForSeconds(4);
        ambiRoutine = pub();
        StartCoroutine(ambiRoutine);
    }

    /// <summary>
    /// Same timing and odds as pub, using the muffled versions of the clips.
    /// </summary>
    IEnumerator pubMuff(){
        randomFXOneShot.enabled = false;
        randomFXOneShot.volume = soundSettings.soundLevelAmbi; //do not touch
        randomWait = Random.Range(5, 11);
        randomSound = Random.Range(0, 7);
        yield return new WaitForSeconds(randomWait);

        if( randomSound == 0){
            randomFXOneShot.clip = (AudioClip)Resources.Load(pubMuffledDoorslamDIR, typeof(AudioClip));
        } else if (randomSound == 1){
            randomFXOneShot.clip = (AudioClip)Resources.Load(pubMuffledGlassBottleDIR, typeof(AudioClip));
        } else if (randomSound == 2){
            randomFXOneShot.clip = (AudioClip)Resources.Load(pubMuffledDrinkPourDIR, typeof(AudioClip));
        } else if (randomSound == 3){
            randomFXOneShot.clip = (AudioClip)Resources.Load(pubMuffledPoolBalls1DIR, typeof(AudioClip));
        } else if (randomSound == 4){
            randomFXOneShot.clip = (AudioClip)Resources.Load(pubMuffledPoolBalls2DIR, typeof(AudioClip));
        } else if (randomSound == 5){
            randomFXOneShot.clip = (AudioClip)Resources.Load(muffledCoughDIR, typeof(AudioClip));
        } else if (randomSound == 6){
            randomFXOneShot.clip = (AudioClip)Resources.Load(pubMuffledFootstepsDIR, typeof(AudioClip));
        } 
        randomFXOneShot.enabled = true;
        
        yield return new WaitForSeconds(4);
        ambiRoutine = pubMuff();
        StartCoroutine(ambiRoutine);
    }

    /// <summary>
    /// Waits 15 to 25 seconds, then pauses again for a time set by the pick before enabling the
    /// clip. Values 2 and 3 both give footsteps and 4 and 5 a muffled cough, so each is twice as
    /// likely as either creak. A wait of 20 with footsteps plays at 50 seconds and restarts at 58.
    /// </summary>
    IEnumerator castle(){
        randomFXOneShot.enabled = false;
        randomFXOneShot.volume = soundSettings.soundLevelAmbi;
        randomWait = Random.Range(15, 26);
        randomSound = Random.Range(0, 6);
        yield return new WaitForSeconds(randomWait);

        if( randomSound == 0){
            randomFXOneShot.clip = (AudioClip)Resources.Load(castleDoorCreakDIR, typeof(AudioClip));
            yield return new WaitForSeconds(100);
        } else if (randomSound == 1){
            randomFXOneShot.clip = (AudioClip)Resources.Load(castleFloorCreakDIR, typeof(AudioClip));
            yield return new WaitForSeconds(100);
        } else if (randomSound == 2 || randomSound == 3){
            randomFXOneShot.clip = (AudioClip)Resources.Load(castleFootstepsDIR, typeof(AudioClip));
            yield return new WaitForSeconds(30);
        } else if (randomSound == 4 || randomSound == 5){
            randomFXOneShot.clip = (AudioClip)Resources.Load(muffledCoughDIR, typeof(AudioClip));
            yield return new WaitForSeconds(20);
        }
        randomFXOneShot.enabled = true;
        
        yield return new WaitForSeconds(8);
        ambiRoutine = castle();
        StartCoroutine(ambiRoutine);
    }

    /// <summary>
    /// Waits 5 to 14 seconds, then plays footsteps or a cough with even odds.
    /// </summary>
    IEnumerator shops(){
        randomFXOneShot.enabled = false;
        randomFXOneShot.volume = soundSettings.soundLevelAmbi; //do not touch
        randomWait = Random.Range(5, 15);
        randomSound = Random.Range(0, 2);
        yield return new WaitForSeconds(randomWait);

        if( randomSound == 0){
            randomFXOneShot.clip = (AudioClip)Resources.Load(footstepsDIR, typeof(AudioClip));
        } else if (randomSound == 1){
            randomFXOneShot.clip = (AudioClip)Resources.Load(coughDIR, typeof(AudioClip));
        } 
        randomFXOneShot.enabled = true;

        yield return new WaitForSeconds(4);
        ambiRoutine = shops();
        StartCoroutine(ambiRoutine);
    }

    /// <summary>
    /// Footsteps 3 seconds after arriving on page 3103; after its last wait it ends without
    /// starting another routine, so no effect loop runs until the next page change.
    /// </summary>
    IEnumerator page3103(){ //footsteps on castle when temple boss app
        randomFXOneShot.enabled = false;
        randomFXOneShot.volume = soundSettings.soundLevelAmbi; //do not touch
        yield return new WaitForSeconds(3);

        randomFXOneShot.clip = (AudioClip)Resources.Load(footstepsDIR, typeof(AudioClip));
        randomFXOneShot.enabled = true;
        yield return new WaitForSeconds(8);
    }
}
