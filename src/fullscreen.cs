/*
 * goFullscreen flips saveLoadGame.fullscreenOn, applies a display mode, and then calls
 * saveLoadGame.saveGame. When the flag was true, it is set to false and the screen becomes a
 * full-screen window at the main display's native size. When the flag was false, it is set to true
 * and a windowed size is chosen per platform.
 */
using UnityEngine;
using UnityEngine.UI;

public class fullscreen : MonoBehaviour
{

    void Awake ()
    {
    }

    public void goFullscreen ()
    {
        Debug.Log(Application.platform);
        if (saveLoadGame.fullscreenOn == true)
        {
            saveLoadGame.fullscreenOn = false;

            Screen.fullScreen = !Screen.fullScreen;

            Screen.fullScreen = true;
            Screen.SetResolution(Display.main.systemWidth,Display.main.systemHeight, true, 30);
            Screen.fullScreenMode = FullScreenMode.FullScreenWindow;
        }
        else
        {
            saveLoadGame.fullscreenOn = true;

            // On platforms other than WebGL and Windows, only the flag change and the save happen;
            // the screen is not touched.
            if (Application.platform == RuntimePlatform.WebGLPlayer)
            {
                Screen.fullScreen = true;
            Screen.SetResolution(640,480, true);
            Screen.fullScreenMode = FullScreenMode.Windowed;
            }
            else if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                Screen.fullScreen = true;
                Screen.SetResolution(1024,576, true);
                Screen.fullScreenMode = FullScreenMode.Windowed;
            }
        }

        saveLoadGame.saveGame();
    }
}
