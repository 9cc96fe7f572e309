/*
 * Implements a four-digit keypad lock: each digit button calls changeSprite, which fills the next
 * of four slots with a sprite and a digit text, and enter joins the four texts and compares them
 * to a fixed code. Success shows a green light, disables the loadText choice buttons and after two
 * seconds changes to a fixed page. Failure shows a red light, clears the keypad after two seconds
 * and redirects loadText to another fixed page unless it is already there. The static
 * cabinetLockGuessed flag outlives this object, so a later Awake starts with the keypad blocked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class lockCombo : MonoBehaviour {
    public TextMeshProUGUI number1;
    public TextMeshProUGUI number2;
    public TextMeshProUGUI number3;
    public TextMeshProUGUI number4;

    public Image input1;
    public Image input2;
    public Image input3;
    public Image input4;

    public Sprite number1Sprite;
    public Sprite number2Sprite;
    public Sprite number3Sprite;
    public Sprite number4Sprite;
    public Sprite number5Sprite;
    public Sprite number6Sprite;
    public Sprite number7Sprite;
    public Sprite number8Sprite;
    public Sprite number9Sprite;
    public Sprite number0Sprite;

    public GameObject antiClickButtons;
    public GameObject lightGreen;
    public GameObject lightRed;

    /// <summary>
    /// Count of digits pressed since the last reset; slot n is filled when the count becomes n.
    /// </summary>
    private int curruntInputSlot;
    /// <summary>
    /// Static, so it keeps its value across scene loads for the rest of the session; enter sets it
    /// on both outcomes.
    /// </summary>
    public static bool cabinetLockGuessed = false;

    loadText loadText;

    private void Awake()
    {
        resetDisplay();
        loadText = FindObjectOfType<loadText>();
        if(cabinetLockGuessed == true)
        {
            antiClickButtons.SetActive(true);
        }
        else
        {
            antiClickButtons.SetActive(false);
        }
    }

    public void resetDisplay()
    {
        curruntInputSlot = 0;
        input1.enabled = false;
        input2.enabled = false;
        input3.enabled = false;
        input4.enabled = false;
        // Digit texts reset to "0" rather than empty, so enter treats unfilled slots as zeros.
        number1.text = "0";
        number2.text = "0";
        number3.text = "0";
        number4.text = "0";
    }

    public void pressZero()
    {
        changeSprite(number0Sprite, "0");
    }

    public void pressOne()
    {
        changeSprite(number1Sprite, "1");
    }

    public void pressTwo()
    {
        changeSprite(number2Sprite, "2");
    }

    public void pressThree()
    {
        changeSprite(number3Sprite, "3");
    }

    public void pressFour()
    {
        changeSprite(number4Sprite, "4");
    }

    public void pressFive()
    {
        changeSprite(number5Sprite, "5");
    }

    public void pressSix()
    {
        changeSprite(number6Sprite, "6");
    }

    public void pressSeven()
    {
        changeSprite(number7Sprite, "7");
    }

    public void pressEight()
    {
        changeSprite(number8Sprite, "8");
    }

    public void pressNine()
    {
        changeSprite(number9Sprite, "9");
    }

    void changeSprite(Sprite sprite, string number)
    {
        // Pre-incremented, so the first press after resetDisplay fills slot 1. A fifth press
        // raises the counter to 5, matches no branch and is ignored; later digits are dropped
        // until clear or a failed entry resets it.
        curruntInputSlot++;
        if (curruntInputSlot == 1)
        {
            input1.sprite = sprite;
            input1.enabled = true;
            number1.text = number;
        }
        else if (curruntInputSlot == 2)
        {
            input2.sprite = sprite;
            input2.enabled = true;
            number2.text = number;
        }
        else if (curruntInputSlot == 3)
        {
            input3.sprite = sprite;
            input3.enabled = true;
            number3.text = number;
        }
        else if (curruntInputSlot == 4)
        {
            input4.sprite = sprite;
            input4.enabled = true;
            number4.text = number;
        }
    }

    public void clear()
    {
        resetDisplay();
    }

    public void enter()
    {
        // Example: pressing 1 then 4 and entering compares "1400", because the two untouched slots
        // still hold "0".
        if (number1.text + number2.text + number3.text + number4.text == "1432")
        {
            cabinetLockGuessed = true;
            StartCoroutine(unlockSucceeded());
        }
        else
        {
            cabinetLockGuessed = true;
            lightRed.SetActive(true);
            antiClickButtons.SetActive(true);
            StartCoroutine(unlockFailed());
            // The page guard keeps ChangeScene from being called again when loadText is already on
            // that page.
            if (loadText.pageNum != "2505")
            {
                loadText.pageNum = "2505";
                loadText.ChangeScene();
            }
        }
    }

    WaitForSeconds waitForTwoSecond = new WaitForSeconds(2f);
    IEnumerator unlockSucceeded()
    {
        lightGreen.SetActive(true);
        antiClickButtons.SetActive(true);
        // The page is set before the pause, but ChangeScene runs only after the two seconds during
        // which the green light shows.
        loadText.pageNum = "2506";
        loadText.choiceBtn1.GetComponent<UnityEngine.UI.Button>().interactable = false;
        loadText.choiceBtn2.GetComponent<UnityEngine.UI.Button>().interactable = false;
        loadText.choiceBtn3.GetComponent<UnityEngine.UI.Button>().interactable = false;
        loadText.choiceBtn4.GetComponent<UnityEngine.UI.Button>().interactable = false;
        loadText.choiceBtn5.GetComponent<UnityEngine.UI.Button>().interactable = false;
        loadText.choiceBtn6.GetComponent<UnityEngine.UI.Button>().interactable = false;
        yield return waitForTwoSecond;
        loadText.ChangeScene();
    }

    IEnumerator unlockFailed()
    {
        yield return waitForTwoSecond;
        // Clears the digits and the red light but leaves antiClickButtons active, so the keypad
        // stays blocked after a wrong code.
        resetDisplay();
        lightRed.SetActive(false);
        antiClickButtons.SetActive(true);
    }
}
