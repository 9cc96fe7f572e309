/*
 * Switches three panels for a pause menu: opening shows main and menu with sound hidden, closing
 * hides all three, and the sound pair swaps menu and sound while leaving main as it is.
 */
using UnityEngine;

public class settingsBtn : MonoBehaviour
{
    public GameObject main;
    public GameObject menu;
    public GameObject sound;


    //-------------------------------------
    public void openMenu(){ //open pause menu
        main.SetActive(true);
        menu.SetActive(true);
        sound.SetActive(false);
    }

    public void closeMenu(){ //close pause menu
        main.SetActive(false);
        menu.SetActive(false);
        sound.SetActive(false);
    }

    //-------------------------------------
    public void openSound(){ //open sound menu
        menu.SetActive(false);
        sound.SetActive(true);
    }

    public void closeSound(){ //close sound menu
        sound.SetActive(false);
        menu.SetActive(true);
    }


}
