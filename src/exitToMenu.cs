/*
 * Loads the scene named Title and shows or hides the credits object, for use as button callbacks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class exitToMenu : MonoBehaviour
{

    public GameObject credits;

    public void exit () {
        SceneManager.LoadScene("Title");
    }

    public void creditsBtn ()
    {
        credits.SetActive(true);
    }

    public void creditsCloseBtn ()
    {
        credits.SetActive(false);
    }
}
