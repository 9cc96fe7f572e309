/*
 * Holds only an empty Awake and an empty static fullscreenON method.
 */
using UnityEngine;
using UnityEngine.UI;

public class fullscreenTitlePage : MonoBehaviour
{

    void Awake ()
    {
    }

    public static void fullscreenON ()
    {
        
    }
}
