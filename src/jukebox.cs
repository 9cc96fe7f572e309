/*
 * Plays one of three jukebox tracks or none, and makes the button for the current choice
 * non-interactable. Choosing a track stops any pending switch and starts playTrack, which silences
 * the music, turns on the click effect, waits 5.5 seconds, and then enables the music source with
 * the new clip. The running coroutine is kept in a static field, so every instance sees the same
 * handle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class jukebox : MonoBehaviour {

	public Button reverieBtn, freyjaBtn, tamworthBtn, noneBtn;
	public AudioSource jukeboxAudio, jukeboxBtnClickFX;
    string reverieClipDIR = "SoundMusicBunny/PaganCrossJukebox1";
    string freyjaClipDIR = "SoundMusicBunny/MedievalBanquetJukebox2";
    string tamworthClipDIR = "SoundMusicBunny/AwkwardPrincesssJukebox3";
    public static IEnumerator jukeBoxRoutine;

	/// <summary>
	/// Starts silent, with None selected.
	/// </summary>
	void Awake () {
        playNone();
	}

	public void playReverie () {
        if (jukeBoxRoutine != null)
        {
            StopCoroutine(jukeBoxRoutine);
            jukeboxAudio.enabled = false;
            jukeboxBtnClickFX.enabled = false;
        }
		reverieBtn.interactable = false;
		freyjaBtn.interactable = true;
		tamworthBtn.interactable = true;
		noneBtn.interactable = true;
        jukeBoxRoutine = playTrack(Resources.Load<AudioClip>(reverieClipDIR));
        StartCoroutine(jukeBoxRoutine);
    }

	public void playFreyja () {
        if (jukeBoxRoutine != null)
        {
            StopCoroutine(jukeBoxRoutine);
            jukeboxAudio.enabled = false;
            jukeboxBtnClickFX.enabled = false;
        }
        reverieBtn.interactable = true;
		freyjaBtn.interactable = false;
		tamworthBtn.interactable = true;
		noneBtn.interactable = true;
        jukeBoxRoutine = playTrack(Resources.Load<AudioClip>(freyjaClipDIR));
        StartCoroutine(jukeBoxRoutine);
    }

	public void playTamworth () {
        if (jukeBoxRoutine != null)
        {
            StopCoroutine(jukeBoxRoutine);
            jukeboxAudio.enabled = false;
            jukeboxBtnClickFX.enabled = false;
        }
        reverieBtn.interactable = true;
		freyjaBtn.interactable = true;
		tamworthBtn.interactable = false;
		noneBtn.interactable = true;
        jukeBoxRoutine = playTrack(Resources.Load<AudioClip>(tamworthClipDIR));
        StartCoroutine(jukeBoxRoutine);
    }

	public void playNone () {
        if (jukeBoxRoutine != null)
        {
            StopCoroutine(jukeBoxRoutine);
        }
        // Cleared so that the next track choice does not try to stop a routine that has already
        // been stopped.
        jukeBoxRoutine = null;
        reverieBtn.interactable = true;
        freyjaBtn.interactable = true;
        tamworthBtn.interactable = true;
		noneBtn.interactable = false;
        jukeboxBtnClickFX.enabled = false;
        jukeboxAudio.enabled = false;
        Resources.UnloadAsset(jukeboxAudio.clip);
    }
    IEnumerator playTrack (AudioClip clip)
    {
        Resources.UnloadAsset(jukeboxAudio.clip);
        jukeboxAudio.enabled = false;
        // Playback is started by enabling the AudioSource components, not by calling Play, so both
        // sources rely on being set up in the scene to play when enabled.
        jukeboxBtnClickFX.enabled = true;
        yield return new WaitForSeconds(5.5f);
        jukeboxAudio.clip = clip;
        jukeboxAudio.enabled = true;
        jukeboxBtnClickFX.enabled = false;
    }
    public void nonMuffledJukeBox()
    {
        jukeboxAudio.volume = soundSettings.soundLevelMusic;
    }
    public void muffledJukeBox()
    {
        if (jukeboxAudio.volume != 0)
        {
            // Sets the music to 30% of the saved music level: with a float level of 0.8, the
            // result is 0.8 - 0.008 * 70 = 0.24. This is skipped while the volume is 0, so a
            // silenced jukebox stays silent.
            jukeboxAudio.volume = soundSettings.soundLevelMusic - (soundSettings.soundLevelMusic / 100) * 70;
        }
    }
}
