/*
 * Keeps the music, ambience and effects volumes in static fields shared across scenes, and applies
 * them to the audio sources held by the soundMusic, soundAmbi, soundFX and jukebox components
 * found in Awake. Each scrollbar turns into a level through its scroll method: music is trimmed to
 * 65% of the slider, ambience to 70%, and effects pass through unchanged. Awake rebuilds the
 * slider positions from the stored levels and reapplies them, so every component must be found
 * first. Mute-all saves and zeroes slider positions, and the bar-click handlers clear the mute
 * flags and unmute their sources.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class soundSettings : MonoBehaviour
{
    public GameObject muteAllBtn;

    /// <summary>
    /// Set as soon as this component wakes; soundSettingsTitle reads it to decide whether to seed
    /// default levels or keep the ones left here.
    /// </summary>
    public static bool gameLoaded;

    /// <summary>
    /// The flags are static so the title-screen settings share them; muteAll sets all four
    /// together, and the bar-click handlers clear them one channel at a time.
    /// </summary>
    public static bool muteAllBool;
    public static bool muteMusicBool;
    public static bool muteAmbiBool;
    public static bool muteSFXBool;

    public Scrollbar soundBarMusic, soundBarAmbi, soundBarSFX;

    /// <summary>
    /// The plain levels hold the volumes last applied (trimmed for music and ambience, raw for
    /// effects); the Saved values hold slider positions, not levels, stored by muteAll so it can
    /// put the sliders back.
    /// </summary>
    public static float soundLevelMusic, soundLevelMusicSaved;
    public static float soundLevelAmbi, soundLevelAmbiSaved;
    public static float soundLevelSFX, soundLevelSFXSaved;

    private soundMusic soundMusic;
    private soundAmbi soundAmbi;
    private soundFX soundFX;
    private jukebox jukebox;

    private void Awake()
    {
        gameLoaded = true;

            // The scroll calls below use these references directly, so each component must exist
            // in the scene when this Awake runs.
            soundMusic = FindObjectOfType<soundMusic>();
            soundAmbi = FindObjectOfType<soundAmbi>();
            soundFX = FindObjectOfType<soundFX>();
            jukebox = FindObjectOfType<jukebox>();

            // Slider positions are rebuilt from the stored levels by undoing the trim: music plays
            // at 65% of the slider, ambience at 70%, effects at 100%. For example, music 0.325
            // gives 0.5.
            soundBarMusic.value = (soundLevelMusic / 65) * 100;
            soundBarAmbi.value = (soundLevelAmbi / 70) * 100;
            soundBarSFX.value = soundLevelSFX;

            // Runs each scroll handler once so the sources take the restored levels without
            // waiting for slider input.
            musicScroll();
            ambiScroll();
            sfxScroll();
    }

    /// <summary>
    /// Toggles between muted and restored by moving the sliders rather than by setting
    /// AudioSource.mute; the volumes follow only as the scroll methods run for the new slider
    /// values.
    /// </summary>
    public void muteAll()
    {
        muteAllBtn.SetActive(false);
        muteAllBtn.SetActive(true);

        if (muteAllBool == false)
        {
            muteAllBool = true;

            muteMusicBool = true;
            muteAmbiBool = true;
            muteSFXBool = true;

            // Slider positions are saved rather than trimmed levels, so a restore puts them back
            // exactly: a music slider at 0.5 is saved as 0.5, and its 0.325 volume returns once
            // musicScroll runs.
            soundLevelMusicSaved = soundBarMusic.value;
            soundLevelAmbiSaved = soundBarAmbi.value;
            soundLevelSFXSaved = soundBarSFX.value;

            soundBarMusic.value = 0.0f;
            soundBarAmbi.value = 0.0f;
            soundBarSFX.value = 0.0f;
        }

        else
        {
            muteAllBool = false;

            muteMusicBool = false;
            muteAmbiBool = false;
            muteSFXBool = false;

            // The saved values are static and shared with soundSettingsTitle, so a mute set in one
            // menu can be undone in the other.
            soundBarMusic.value = soundLevelMusicSaved;
            soundBarAmbi.value = soundLevelAmbiSaved;
            soundBarSFX.value = soundLevelSFXSaved;
        }
    }

    /// <summary>
    /// Turns the slider into a music volume of 65% of its value (0.8 becomes 0.8 - 0.28 = 0.52),
    /// stores it in the shared static, and applies it to the current music source and to the
    /// jukebox.
    /// </summary>
    public void musicScroll()
    {
        if (soundBarMusic.value != 0)
        {
            soundLevelMusic = soundBarMusic.value - (soundBarMusic.value / 100) * 35;
        }

        else
        {
            soundLevelMusic = 0;
        }

        // Sources are matched by reference, and only the current one gets the new volume; the
        // others keep their old volume, and if none matches only the jukebox changes.
        if (soundMusic.currentAudioSouce == soundMusic.outdoors)
        {
            soundMusic.outdoors.volume = soundLevelMusic;
        }

        else if (soundMusic.currentAudioSouce == soundMusic.shops)
        {
            soundMusic.shops.volume = soundLevelMusic;
        }

        else if (soundMusic.currentAudioSouce == soundMusic.trance)
        {
            soundMusic.trance.volume = soundLevelMusic;
        }

        else if (soundMusic.currentAudioSouce == soundMusic.bozo)
        {
            soundMusic.bozo.volume = soundLevelMusic;
        }

        else if (soundMusic.currentAudioSouce == soundMusic.castle)
        {
            soundMusic.castle.volume = soundLevelMusic;
        }

        else if (soundMusic.currentAudioSouce == soundMusic.labCellPassage)
        {
            soundMusic.labCellPassage.volume = soundLevelMusic;
        }

        else if (soundMusic.currentAudioSouce == soundMusic.upperCastle)
        {
            soundMusic.upperCastle.volume = soundLevelMusic;
        }

        else if (soundMusic.currentAudioSouce == soundMusic.gameComplete)
        {
            soundMusic.gameComplete.volume = soundLevelMusic;
        }

        // The jukebox gets the music level no matter which source is current.
        jukebox.jukeboxAudio.volume = soundLevelMusic;
        jukebox.jukeboxAudio.volume = soundLevelMusic;
    }

    /// <summary>
    /// Applies the slider in two stages, in this order: first the raw slider value goes to the
    /// one-shot ambience source and the soundFX world sounds, then the level is trimmed to 70% for
    /// the current ambience loop. With the slider at 0.5, the world sounds get 0.5 and the loop
    /// gets 0.35.
    /// </summary>
    public void ambiScroll()
    {
        soundLevelAmbi = soundBarAmbi.value;
        soundAmbi.randomFXOneShot.volume = soundLevelAmbi;

        soundFX.item.volume = soundLevelAmbi;
        soundFX.swoosh.volume = soundLevelAmbi;
        soundFX.slowHandClap.volume = soundLevelAmbi;
        soundFX.electrocution.volume = soundLevelAmbi;
        soundFX.zombie.volume = soundLevelAmbi;
        soundFX.doubleGunshot.volume = soundLevelAmbi;
        soundFX.singleGunshot.volume = soundLevelAmbi;
        soundFX.dialTone.volume = soundLevelAmbi;
        soundFX.glassBottle.volume = soundLevelAmbi;
        soundFX.penScrawl.volume = soundLevelAmbi;
        soundFX.keyUnlock.volume = soundLevelAmbi;
        soundFX.lightsOn.volume = soundLevelAmbi;
        soundFX.lollyCrunch.volume = soundLevelAmbi;
        soundFX.paperUnravel.volume = soundLevelAmbi;
        soundFX.material.volume = soundLevelAmbi;
        soundFX.drinkPour.volume = soundLevelAmbi;
        soundFX.carDoor.volume = soundLevelAmbi;
        soundFX.doorSlam.volume = soundLevelAmbi;
        soundFX.loudChimes.volume = soundLevelAmbi;
        soundFX.radioBuzz.volume = soundLevelAmbi;
        soundFX.staticNoise.volume = soundLevelAmbi;
        soundFX.staticLoop.volume = soundLevelAmbi;
        soundFX.fallDownStairs.volume = soundLevelAmbi;
        soundFX.droneBuzz.volume = soundLevelAmbi;
        soundFX.beepLoop.volume = soundLevelAmbi;
        soundFX.electricCrackles.volume = soundLevelAmbi;
        soundFX.castleClockAmbi.volume = soundLevelAmbi;

        // Overwriting soundLevelAmbi with the trimmed value leaves the static at 70% of the
        // slider, which is the value Awake divides by 70 to rebuild the slider position.
        if (soundBarAmbi.value != 0)
        {
            soundLevelAmbi = soundBarAmbi.value - (soundBarAmbi.value / 100) * 30;
        }

        else
        {
            soundLevelAmbi = 0;
        }

        // As with music, only the current ambience source, matched by reference, changes volume;
        // if none matches, no loop changes.
        if (soundAmbi.currentAudioSouce == soundAmbi.outsideAmbi)
        {
            soundAmbi.outsideAmbi.volume = soundLevelAmbi;
        }

        else if (soundAmbi.currentAudioSouce == soundAmbi.pubAmbi)
        {
            soundAmbi.pubAmbi.volume = soundLevelAmbi;
        }

        else if (soundAmbi.currentAudioSouce == soundAmbi.pubMuffledAmbi)
        {
            soundAmbi.pubMuffledAmbi.volume = soundLevelAmbi;
        }

        else if (soundAmbi.currentAudioSouce == soundAmbi.shopsAmbi)
        {
            soundAmbi.shopsAmbi.volume = soundLevelAmbi;
        }

        else if (soundAmbi.currentAudioSouce == soundAmbi.dryCleanersAmbi)
        {
            soundAmbi.dryCleanersAmbi.volume = soundLevelAmbi;
        }

        else if (soundAmbi.currentAudioSouce == soundAmbi.castleDankAmbi)
        {
            soundAmbi.castleDankAmbi.volume = soundLevelAmbi;
        }

        else if (soundAmbi.currentAudioSouce == soundAmbi.rampartsAmbi)
        {
            soundAmbi.rampartsAmbi.volume = soundLevelAmbi;
        }

        else if (soundAmbi.currentAudioSouce == soundAmbi.carAmbi)
        {
            soundAmbi.carAmbi.volume = soundLevelAmbi;
        }

        else if (soundAmbi.currentAudioSouce == soundAmbi.castleAmbi)
        {
            soundAmbi.castleAmbi.volume = soundLevelAmbi;
        }
    }

    /// <summary>
    /// Effects are not trimmed: the slider value is stored and applied as it is to the interface
    /// sounds, which is why Awake copies soundLevelSFX straight back into the slider.
    /// </summary>
    public void sfxScroll()
    {
        soundLevelSFX = soundBarSFX.value;
        soundFX.click.volume = soundLevelSFX;
        soundFX.hover.volume = soundLevelSFX;
        soundFX.comboClick.volume = soundLevelSFX;
        soundFX.comboSuccess.volume = soundLevelSFX;
        soundFX.beep.volume = soundLevelSFX;
        soundFX.clickDeny.volume = soundLevelSFX;
    }

    /// <summary>
    /// Clears the music mute flag and unmutes the music and jukebox sources; the volumes stay at
    /// whatever musicScroll last set.
    /// </summary>
    public void musicBarClick()
    {
        // muteAllBool is cleared only when a selected object other than the one named MuteAll
        // exists, so while the MuteAll button holds the selection, or nothing is selected, the
        // mute-all state is kept.
        if (EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject.transform.name != "MuteAll")
        {
            muteAllBool = false;
        }
        muteMusicBool = false;

        soundMusic.outdoors.mute = false;
        soundMusic.shops.mute = false;
        soundMusic.trance.mute = false;
        soundMusic.castle.mute = false;
        soundMusic.labCellPassage.mute = false;
        soundMusic.upperCastle.mute = false;
        soundMusic.gameComplete.mute = false;

        jukebox.jukeboxAudio.mute = false;
        jukebox.jukeboxAudio.mute = false;
    }

    /// <summary>
    /// Follows the same pattern for ambience, and also unmutes the soundFX world sounds, because
    /// ambiScroll drives them from the same slider.
    /// </summary>
    public void ambiBarClick()
    {
        if (EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject.transform.name != "MuteAll")
        {
            muteAllBool = false;
        }
        muteAmbiBool = false;

        soundAmbi.outsideAmbi.mute = false;
        soundAmbi.pubAmbi.mute = false;
        soundAmbi.pubMuffledAmbi.mute = false;
        soundAmbi.shopsAmbi.mute = false;
        soundAmbi.dryCleanersAmbi.mute = false;
        soundAmbi.castleDankAmbi.mute = false;
        soundAmbi.rampartsAmbi.mute = false;
        soundAmbi.carAmbi.mute = false;
        soundAmbi.castleAmbi.mute = false;
        soundAmbi.randomFXOneShot.mute = false;

        soundFX.item.mute = false;
        soundFX.swoosh.mute = false;
        soundFX.slowHandClap.mute = false;
        soundFX.electrocution.mute = false;
        soundFX.zombie.mute = false;
        soundFX.doubleGunshot.mute = false;
        soundFX.singleGunshot.mute = false;
        soundFX.dialTone.mute = false;
        soundFX.glassBottle.mute = false;
        soundFX.penScrawl.mute = false;
        soundFX.keyUnlock.mute = false;
        soundFX.lightsOn.mute = false;
        soundFX.lollyCrunch.mute = false;
        soundFX.paperUnravel.mute = false;
        soundFX.material.mute = false;
        soundFX.drinkPour.mute = false;
        soundFX.carDoor.mute = false;
        soundFX.doorSlam.mute = false;
        soundFX.loudChimes.mute = false;
        soundFX.radioBuzz.mute = false;
        soundFX.staticNoise.mute = false;
        soundFX.staticLoop.mute = false;
        soundFX.fallDownStairs.mute = false;
        soundFX.droneBuzz.mute = false;
        soundFX.beepLoop.mute = false;
        soundFX.electricCrackles.mute = false;
        soundFX.castleClockAmbi.mute = false;

    }

    /// <summary>
    /// Clears the effects flag and unmutes the six interface sounds that sfxScroll drives.
    /// </summary>
    public void sfxBarClick()
    {
        if (EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject.transform.name != "MuteAll")
        {
            muteAllBool = false;
        }
        muteSFXBool = false;

        soundFX.click.mute = false;
        soundFX.hover.mute = false;
        soundFX.comboClick.mute = false;
        soundFX.comboSuccess.mute = false;
        soundFX.beep.mute = false;
        soundFX.clickDeny.mute = false;
    }
}
