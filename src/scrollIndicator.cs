using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Shows a scroll hint once per opening of the level menu, hidden again once the rabbit object sits
/// at or above its own rect height.
/// </summary>
public class scrollIndicator : MonoBehaviour
{    
    public GameObject indicator;
    public Scrollbar scrollbar;
    public static bool firstOpen;
    public GameObject rabbit;

    //-------------------------------------
    void Awake(){ //check for awake stae
        indicator.SetActive(false);
        firstOpen = false;
    }

    //-------------------------------------
    public void loadScene(){
        firstOpen = true;
        checkIndicator();
    }

    public void checkIndicator(){ //checking if needed to draw indicator or not
        
        if(firstOpen){
            // Compares a world position with a local rect height, so the threshold depends on
            // canvas scale.
            if(rabbit.transform.position.y >= rabbit.GetComponent<RectTransform>().rect.height ){
                indicator.SetActive(false);
                firstOpen = false; //inidcator on firstOpen shows once
            } else {
                indicator.SetActive(true);
            }
        }
    }


} //scrollIndicator
