/*
 * Opens the URL held in Field.text. In a WebGL build, it calls the openWindow entry point imported
 * through DllImport from "__Internal"; elsewhere, it uses Application.OpenURL.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

public class link : MonoBehaviour {

    public InputField Field;

    [DllImport("__Internal", EntryPoint="openWindow")]

    private static extern void openWindow(string url);

    public void OpenLinkJSPlugin () {

        if(Application.platform == RuntimePlatform.WebGLPlayer)
        {
            openWindow(Field.text);
        }
        else
        {
            Application.OpenURL(Field.text);
        }
    }
}
