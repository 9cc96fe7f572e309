/*
 * Exposes a quit method that asks Unity to close the application.
 */
using UnityEngine;

public class quitGame : MonoBehaviour
{
    public void quit()
    {
        Application.Quit();
    }
}
