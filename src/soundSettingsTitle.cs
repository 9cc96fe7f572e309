/*
 * Runs the same volume sliders on the title screen, but reads and writes the static levels and
 * flags on soundSettings, so settings chosen here carry into the game and back. Awake seeds
 * default levels if the in-game settings have not loaded yet, and updateSound then rebuilds the
 * sliders and applies the levels. The scroll methods use the same trims as the in-game menu, 65%
 * for music and 70% for ambience, but drive only the title's own music, ambience, click and hover
 * sources.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class soundSettingsTitle : MonoBehaviour
{
    public AudioSource click, hover, musicTitle, ambiTitle;
    public GameObject muteAllBtn;

    public Scrollbar soundBarMusic, soundBarAmbi, soundBarSFX;

    private soundMusic soundMusic;
    private soundAmbi soundAmbi;
    private soundFX soundFX;


    private void Awake()
    {
        soundMusic = FindObjectOfType<soundMusic>();
        soundAmbi = FindObjectOfType<soundAmbi>();
        soundFX = FindObjectOfType<soundFX>();

        // gameLoaded is set only by soundSettings.Awake. Until the in-game menu has loaded once,
        // all three sliders start at 0.5, which the trim makes music 0.325 and ambience 0.35.
        if (soundSettings.gameLoaded == false)
        {
            soundSettings.soundLevelMusic = 0.325f;
            soundSettings.soundLevelAmbi = 0.35f;
            soundSettings.soundLevelSFX = 0.5f;
            updateSound();
        }
        else
        {
            // Otherwise the levels left by the in-game menu are kept and reapplied unchanged; both
            // branches end in updateSound.
            updateSound();
        }
    }
    void updateSound()
    {
        // The stored levels are trimmed volumes, so the sliders undo the trim, as soundSettings
        // does, and the scroll calls then trim them again to the same levels.
        soundBarMusic.value = (soundSettings.soundLevelMusic / 65) * 100;
        soundBarAmbi.value = (soundSettings.soundLevelAmbi / 70) * 100;
        soundBarSFX.value = soundSettings.soundLevelSFX;
        musicScroll();
        ambiScroll();
        sfxScroll();
    }


    /// <summary>
    /// Shares muteAllBool and the saved slider positions with soundSettings, so both menus toggle
    /// the same state.
    /// </summary>
    public void muteAll()
    {
        muteAllBtn.SetActive(false);
        muteAllBtn.SetActive(true);

        if (soundSettings.muteAllBool == false)
        {
            soundSettings.muteAllBool = true;

            soundSettings.muteMusicBool = true;
            soundSettings.muteAmbiBool = true;
            soundSettings.muteSFXBool = true;

            soundSettings.soundLevelMusicSaved = soundBarMusic.value;
            soundSettings.soundLevelAmbiSaved = soundBarAmbi.value;
            soundSettings.soundLevelSFXSaved = soundBarSFX.value;

            soundBarMusic.value = 0.0f;
            soundBarAmbi.value = 0.0f;
            soundBarSFX.value = 0.0f;
        }

        else
        {
            soundSettings.muteAllBool = false;

            soundSettings.muteMusicBool = false;
            soundSettings.muteAmbiBool = false;
            soundSettings.muteSFXBool = false;

            soundBarMusic.value = soundSettings.soundLevelMusicSaved;
            soundBarAmbi.value = soundSettings.soundLevelAmbiSaved;
            soundBarSFX.value = soundSettings.soundLevelSFXSaved;
        }
    }

    /// <summary>
    /// Uses the same trim as soundSettings.musicScroll (0.5 gives 0.325) and writes it to the
    /// shared level and to the title music only.
    /// </summary>
    public void musicScroll()
    {
        if (soundBarMusic.value != 0)
        {
            soundSettings.soundLevelMusic = soundBarMusic.value - (soundBarMusic.value / 100) * 35;
        }

        else
        {
            soundSettings.soundLevelMusic = 0;
        }

        musicTitle.volume = soundSettings.soundLevelMusic;
    }

    /// <summary>
    /// Only the trimmed level is applied here, since the title has no world sounds on this slider;
    /// 0.5 gives 0.35.
    /// </summary>
    public void ambiScroll()
    {
        if (soundBarAmbi.value != 0)
        {
            soundSettings.soundLevelAmbi = soundBarAmbi.value - (soundBarAmbi.value / 100) * 30;
        }

        else
        {
            soundSettings.soundLevelAmbi = 0;
        }

        ambiTitle.volume = soundSettings.soundLevelAmbi;
    }

    /// <summary>
    /// Effects stay untrimmed, as in the game, and only the title's click and hover sources follow
    /// them.
    /// </summary>
    public void sfxScroll()
    {
        soundSettings.soundLevelSFX = soundBarSFX.value;
        click.volume = soundSettings.soundLevelSFX;
        hover.volume = soundSettings.soundLevelSFX;
    }

    public void musicBarClick()
    {
        // Uses the same MuteAll selection check as soundSettings, so the shared mute-all state is
        // kept while that button is selected.
        if (EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject.transform.name != "MuteAll")
        {
            soundSettings.muteAllBool = false;
        }

        soundSettings.muteMusicBool = false;
        musicTitle.mute = false;
    }
    public void ambiBarClick()
    {
        if (EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject.transform.name != "MuteAll")
        {
            soundSettings.muteAllBool = false;
        }

        soundSettings.muteAmbiBool = false;
        ambiTitle.mute = false;
    }

    public void sfxBarClick()
    {
        if (EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject.transform.name != "MuteAll")
        {
            soundSettings.muteAllBool = false;
        }

        // Only the flag is cleared here; no title source is unmuted.
        soundSettings.muteSFXBool = false;
    }
}
