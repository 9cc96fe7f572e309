/*
 * Drives a three-part date-and-hour combination lock on a UI canvas. Each public step method
 * changes one displayed value with wraparound, starts a coroutine that animates the matching reel
 * or the clock hand, and then calls checkIfCorrectCombo. The text fields are the lock's only
 * state: the step methods parse and rewrite them, and the check compares them as strings. When
 * month, day and hour read 10, 31 and 12, the input blocker is shown and comboSolved disables the
 * loadText choice buttons, enables soundFX.comboSuccess for two seconds and moves loadText to a
 * fixed page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class lockClock : MonoBehaviour
{

    public TextMeshProUGUI monthNumber;
    public TextMeshProUGUI dayNumber;
    public TextMeshProUGUI hourNumber;
    /// <summary>
    /// Activated once the combination matches; comboSolved itself never deactivates it.
    /// </summary>
    public GameObject anticlick;
    /// <summary>
    /// Each reel Transform needs at least three children with RectTransforms; the reel coroutines
    /// move those three as one looping strip.
    /// </summary>
    public Transform monthReel;
    public Transform dayReel;
    /// <summary>
    /// Rotated about its z axis by 30 degrees per hour step, one twelfth of a full turn.
    /// </summary>
    public Transform clockHand;

    Vector3 reelNow;
    Vector3 reelEnd;

    string number;

    loadText loadText;
    soundFX soundFX;


    void Awake()
    {
        // FindObjectOfType returns the first active instance or null; comboSolved dereferences
        // both, so the success path needs one of each in the scene.
        loadText = FindObjectOfType<loadText>();
        soundFX = FindObjectOfType<soundFX>();
    }
    public void increaseMonth()
    {
        // int.Parse throws on text that is not an integer, so monthNumber must start out holding a
        // number; values wrap upward, e.g. 12 + 1 = 13 becomes 1.
        int currentNumber = int.Parse(monthNumber.text) + 1;
        if (currentNumber > 12)
        {
            currentNumber = 1;
        }
        monthNumber.text = "" + currentNumber;
        // The reel animation runs alongside and is only visual; the check below sees the new text
        // at once, without waiting for the reel to stop.
        StartCoroutine(reelDownMonth(monthReel.GetChild(0).transform, monthReel.GetChild(1).transform, monthReel.GetChild(2).transform));
        checkIfCorrectCombo();
    }

    public void decreaseMonth()
    {
        int currentNumber = int.Parse(monthNumber.text) - 1;
        if (currentNumber < 1)
        {
            currentNumber = 12;
        }
        monthNumber.text = "" + currentNumber;
        StartCoroutine(reelUpMonth(monthReel.GetChild(0).transform, monthReel.GetChild(1).transform, monthReel.GetChild(2).transform));
        checkIfCorrectCombo();
    }

    public void increaseDay()
    {
        // Days run 1 to 31 whatever the month, with no per-month limit; 31 + 1 wraps to 1 and 1 -
        // 1 wraps to 31.
        int currentNumber = int.Parse(dayNumber.text) + 1;
        if (currentNumber > 31)
        {
            currentNumber = 1;
        }
        dayNumber.text = "" + currentNumber;
        StartCoroutine(reelDownDay(dayReel.GetChild(0).transform, dayReel.GetChild(1).transform, dayReel.GetChild(2).transform));
        checkIfCorrectCombo();
    }

    public void decreaseDay()
    {
        int currentNumber = int.Parse(dayNumber.text) - 1;
        if (currentNumber < 1)
        {
            currentNumber = 31;
        }
        dayNumber.text = "" + currentNumber;
        StartCoroutine(reelUpDay(dayReel.GetChild(0).transform, dayReel.GetChild(1).transform, dayReel.GetChild(2).transform));
        checkIfCorrectCombo();
    }

    /// <summary>
    /// Shifts all three strips down (negative y) by one child height split into 13 equal steps,
    /// e.g. a child 130 high moves 10 per step. The wait is shorter than a frame, so in practice
    /// each step takes one frame.
    /// </summary>
    IEnumerator reelUpMonth(Transform reel1, Transform reel2, Transform reel3)
    {
        float move = reel1.GetChild(0).GetComponent<RectTransform>().sizeDelta.y / 13;
        for (int i = 0; i < 13; i++)
        {
            yield return new WaitForSeconds(0.001f);
            reel1.GetComponent<RectTransform>().anchoredPosition = reel1.GetComponent<RectTransform>().anchoredPosition + new Vector2(0, 0 - move);
            reel2.GetComponent<RectTransform>().anchoredPosition = reel2.GetComponent<RectTransform>().anchoredPosition + new Vector2(0, 0 - move);
            reel3.GetComponent<RectTransform>().anchoredPosition = reel3.GetComponent<RectTransform>().anchoredPosition + new Vector2(0, 0 - move);

            // When the first strip has travelled 240 units, the three snap back to 0, 240 and
            // -240, so the stack loops endlessly; both directions restore this same layout.
            if (reel1.GetComponent<RectTransform>().anchoredPosition.y <= -240)
            {
                reel1.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                reel2.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 240);
                reel3.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -240);
            }
        }
    }
    /// <summary>
    /// Mirror of reelUpMonth: the same 13 steps in positive y, with the wrap test at +240.
    /// </summary>
    IEnumerator reelDownMonth(Transform reel1, Transform reel2, Transform reel3)
    {
        float move = reel1.GetChild(0).GetComponent<RectTransform>().sizeDelta.y / 13;
        for (int i = 0; i < 13; i++)
        {
            yield return new WaitForSeconds(0.001f);
            reel1.GetComponent<RectTransform>().anchoredPosition = reel1.GetComponent<RectTransform>().anchoredPosition + new Vector2(0, 0 + move);
            reel2.GetComponent<RectTransform>().anchoredPosition = reel2.GetComponent<RectTransform>().anchoredPosition + new Vector2(0, 0 + move);
            reel3.GetComponent<RectTransform>().anchoredPosition = reel3.GetComponent<RectTransform>().anchoredPosition + new Vector2(0, 0 + move);

            if (reel1.GetComponent<RectTransform>().anchoredPosition.y >= 240)
            {
                reel1.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                reel2.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 240);
                reel3.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -240);
            }
        }
    }



    /// <summary>
    /// Same scheme as the month reel, but with 32 steps per move, strips spaced 620 units apart and
    /// a half-length wait.
    /// </summary>
    IEnumerator reelUpDay(Transform reel1, Transform reel2, Transform reel3)
    {
        float move = reel1.GetChild(0).GetComponent<RectTransform>().sizeDelta.y / 32;
        for (int i = 0; i < 32; i++)
        {
            yield return new WaitForSeconds(0.0005f);
            reel1.GetComponent<RectTransform>().anchoredPosition = reel1.GetComponent<RectTransform>().anchoredPosition + new Vector2(0, 0 - move);
            reel2.GetComponent<RectTransform>().anchoredPosition = reel2.GetComponent<RectTransform>().anchoredPosition + new Vector2(0, 0 - move);
            reel3.GetComponent<RectTransform>().anchoredPosition = reel3.GetComponent<RectTransform>().anchoredPosition + new Vector2(0, 0 - move);

            if (reel1.GetComponent<RectTransform>().anchoredPosition.y <= -620)
            {
                reel1.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                reel2.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 620);
                reel3.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -620);
            }
        }
    }

    IEnumerator reelDownDay(Transform reel1, Transform reel2, Transform reel3)
    {
        float move = reel1.GetChild(0).GetComponent<RectTransform>().sizeDelta.y / 32;
        for (int i = 0; i < 32; i++)
        {
            yield return new WaitForSeconds(0.0005f);
            reel1.GetComponent<RectTransform>().anchoredPosition = reel1.GetComponent<RectTransform>().anchoredPosition + new Vector2(0, 0 + move);
            reel2.GetComponent<RectTransform>().anchoredPosition = reel2.GetComponent<RectTransform>().anchoredPosition + new Vector2(0, 0 + move);
            reel3.GetComponent<RectTransform>().anchoredPosition = reel3.GetComponent<RectTransform>().anchoredPosition + new Vector2(0, 0 + move);

            if (reel1.GetComponent<RectTransform>().anchoredPosition.y >= 620)
            {
                reel1.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                reel2.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 620);
                reel3.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -620);
            }
        }
    }

    /// <summary>
    /// Increments the hour with 12-to-1 wraparound while turnHandLeft lowers the hand's z angle.
    /// </summary>
    public void clockHandLeft()
    {
        int currentNumber = int.Parse(hourNumber.text) + 1;
        if (currentNumber > 12)
        {
            currentNumber = 1;
        }
        hourNumber.text = "" + currentNumber;
        StartCoroutine(turnHandLeft());
        checkIfCorrectCombo();
    }

    /// <summary>
    /// Decrements the hour, wrapping 1 - 1 = 0 to 12, while turnHandRight raises the hand's z
    /// angle.
    /// </summary>
    public void clockHandRight()
    {
        int currentNumber = int.Parse(hourNumber.text) - 1;
        if (currentNumber < 1)
        {
            currentNumber = 12;
        }
        hourNumber.text = "" + currentNumber;
        StartCoroutine(turnHandRight());
        checkIfCorrectCombo();
    }

    public void checkIfCorrectCombo()
    {
        // Exact string comparison works because every step method writes plain integers with no
        // leading zeros, so month ten is always "10". The check runs after every step, so reaching
        // the combination from either direction triggers it at once.
        if (monthNumber.text == "10" && dayNumber.text == "31" && hourNumber.text == "12")
        {
            anticlick.SetActive(true);
            StartCoroutine(comboSolved());
        }
    }

    /// <summary>
    /// Cached so every step of the hand coroutines yields the same instance instead of allocating a
    /// new one; 30 steps of about 0.0333 s make each hour turn last roughly one second.
    /// </summary>
    WaitForSeconds wait = new WaitForSeconds(0.03333f);
    WaitForSeconds waitForTwoSecond = new WaitForSeconds(2f);
    IEnumerator turnHandLeft()
    {
        for (int i = 0; i < 30; i++)
        {
            yield return wait;
            clockHand.eulerAngles = clockHand.eulerAngles - new Vector3(0, 0, 1);
        }
    }

    IEnumerator turnHandRight()
    {
        for (int i = 0; i < 30; i++)
        {
            yield return wait;
            clockHand.eulerAngles = clockHand.eulerAngles + new Vector3(0, 0, 1);
        }

    }

    /// <summary>
    /// All six choice buttons are disabled before the two-second pause, so they can't be used while
    /// comboSuccess is enabled; the page is set and ChangeScene called only after the pause.
    /// </summary>
    IEnumerator comboSolved()
    {
        soundFX.comboSuccess.enabled = true;
        loadText.choiceBtn1.GetComponent<UnityEngine.UI.Button>().interactable = false;
        loadText.choiceBtn2.GetComponent<UnityEngine.UI.Button>().interactable = false;
        loadText.choiceBtn3.GetComponent<UnityEngine.UI.Button>().interactable = false;
        loadText.choiceBtn4.GetComponent<UnityEngine.UI.Button>().interactable = false;
        loadText.choiceBtn5.GetComponent<UnityEngine.UI.Button>().interactable = false;
        loadText.choiceBtn6.GetComponent<UnityEngine.UI.Button>().interactable = false;
        yield return waitForTwoSecond;
        soundFX.comboSuccess.enabled = false;
        loadText.pageNum = "2409";
        loadText.ChangeScene();
    }
}
