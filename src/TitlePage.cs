/*
 * Drives the title screen. It shows the load panel only when a save exists, starts a new or saved
 * game, and opens or closes the about, credits and sound windows. newGame and loadGame switch on
 * anticlick before handing off to saveLoadGame and then loadGameTransition.LoadButton.
 */
using UnityEngine;

public class TitlePage : MonoBehaviour
{

    public GameObject muteWindow;
    public GameObject anticlick;
    public GameObject about;
    public GameObject credits;
    public GameObject loadGamePanel;
    public GameObject newGamePanel;
    loadGameTransition loadGameTransition;
    public AudioSource click;
    public AudioClip clickClip;

    void Awake ()
    {
        anticlick.SetActive(false);
        loadGameTransition = FindObjectOfType<loadGameTransition>();
        // PlayerPrefs.GetInt returns 0 when the "Save" key is missing, so the load panel stays
        // hidden until 1 has been stored there.
        if (PlayerPrefs.GetInt("Save") == 1)
        {
            loadGamePanel.SetActive (true);
        }
        else
        {
            loadGamePanel.SetActive (false);
        }
    }

    public void newGame ()
    {
        // anticlick is switched on before the game state is reset or loaded, and nothing here
        // switches it off again; only Awake does.
        anticlick.SetActive(true);
        saveLoadGame.newGame();
        loadGameTransition.LoadButton();
    }

    public void loadGame ()
    {
        anticlick.SetActive(true);
        saveLoadGame.loadGame();
        loadGameTransition.LoadButton();
    }

    public void creditsBtn ()
    {
        credits.SetActive(true);
        click.PlayOneShot(clickClip);
    }

    public void aboutBtn ()
    {
        about.SetActive(true);
        click.PlayOneShot(clickClip);
    }

    public void backBtn()
    {
        about.SetActive(false);
        credits.SetActive(false);
    }

    public void soundOpen ()
    {
        muteWindow.SetActive(true);
    }

    public void soundClose ()
    {
        muteWindow.SetActive(false);
    }
}
