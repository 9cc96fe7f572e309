/*
 * Drives a four-letter keypad lock with phone-style multi-tap entry. Each key handler picks the
 * active slot, cycles that slot's letter through its key's group, mirrors the letter as a sprite
 * and asks for a check. buttonCancelLastRoutine decides whether a press moves to the next slot by
 * comparing it with the previous key and with the one-second key-light coroutine kept in
 * lastRoutine; buttonPressedDelay then restarts that coroutine. Once the fourth slot holds a
 * letter, checkIfCorrect replaces the key light with a one-second evaluation. The evaluation
 * either unlocks, or flashes red and resets, and for some words it also moves loadText to another
 * page.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class safeLock : MonoBehaviour
{
    /// <summary>
    /// Letters of slots one to four as text, with "-" marking an empty slot; these strings are what
    /// the handlers cycle on and what the evaluation joins into the entered word.
    /// </summary>
    public TextMeshProUGUI inputText1;
    public TextMeshProUGUI inputText2;
    public TextMeshProUGUI inputText3;
    public TextMeshProUGUI inputText4;

    public Image input1;
    public Image input2;
    public Image input3;
    public Image input4;
    /// <summary>
    /// Indices 0–25 hold the A–Z sprites in alphabetical order and index 26 the empty-slot sprite,
    /// so at least 27 entries are needed.
    /// </summary>
    public Sprite[] lettersSprite;
    public GameObject antiClickButtons;
    public GameObject lightGreen;
    public GameObject lightRed;

    /// <summary>
    /// 0 after a reset, then 1–4 for the slot being edited; a new key pressed after the fourth slot
    /// pushes it past 4, where the handlers and changeSprite leave the display alone.
    /// </summary>
    private int curruntInputSlot;
    private string entered;
    /// <summary>
    /// Sprite index of the letter most recently written by a checkInput; when a press writes
    /// nothing, the previous value is passed to changeSprite again.
    /// </summary>
    private int letterIndex;
    private loadText loadText;
    private string loc;
    /// <summary>
    /// Key of the previous press: 0 for none since the last reset, 1–9 for the digit keys and 10
    /// for the zero key.
    /// </summary>
    private int lastButtonPressedNumber;
    /// <summary>
    /// Latest coroutine started here, either the key light or the evaluation; buttonPressed sets it
    /// to null when it finishes, which is how a repeated key learns its window has closed.
    /// </summary>
    private System.Collections.IEnumerator lastRoutine;
    private WaitForSeconds waitForOneSecond = new WaitForSeconds(1);

    private void Awake()
    {
        // resetDisplay uses only serialized references, so it can run before loadText is found.
        resetDisplay();
        loadText = FindObjectOfType<loadText>();
    }

    /// <summary>
    /// Returns all slots to "-" with the blank sprite and zeroes the slot counter and previous key,
    /// so the next press lands in slot one. It does not stop coroutines or hide the red light;
    /// callers handle those.
    /// </summary>
    public void resetDisplay()
    {
        lightGreen.SetActive(false);

        curruntInputSlot = 0;
        lastButtonPressedNumber = 0;
        inputText1.text = "-";
        inputText2.text = "-";
        inputText3.text = "-";
        inputText4.text = "-";

        input1.sprite = lettersSprite[26];
        input2.sprite = lettersSprite[26];
        input3.sprite = lettersSprite[26];
        input4.sprite = lettersSprite[26];
    }

    /// <summary>
    /// Stopping the pending coroutine first keeps a running evaluation from testing, or a key light
    /// from switching off, after the slots are blanked.
    /// </summary>
    public void pressStarHash()
    {
        if (lastRoutine != null)
        {
            StopCoroutine(lastRoutine);
        }
        resetDisplay();
    }

    /// <summary>
    /// Every key handler has this shape: choose the slot, cycle its text, restart the key light,
    /// update the sprite, then check. The zero key cycles X, Y, Z.
    /// </summary>
    public void pressZero()
    {
        buttonCancelLastRoutine(10);

        if (curruntInputSlot == 1)
        {
            checkInput(inputText1);
        }
        else if (curruntInputSlot == 2)
        {
            checkInput(inputText2);
        }
        else if (curruntInputSlot == 3)
        {
            checkInput(inputText3);
        }
        else if (curruntInputSlot == 4)
        {
            checkInput(inputText4);
        }

        buttonPressedDelay(10);
        changeSprite(curruntInputSlot, letterIndex);
        checkIfCorrect();

        void checkInput(TextMeshProUGUI inputSlot)
        {
            if (inputSlot.text == "-")
            {
                inputSlot.text = "X";
                letterIndex = 23;
            }
            else if (inputSlot.text == "X")
            {
                inputSlot.text = "Y";
                letterIndex = 24;
            }
            else if (inputSlot.text == "Y")
            {
                inputSlot.text = "Z";
                letterIndex = 25;
            }
            else if (inputSlot.text == "Z")
            {
                // Wrapping from Z back to X lets repeated presses within the window loop through
                // the group.
                inputSlot.text = "X";
                letterIndex = 23;
            }
        }
    }

    /// <summary>
    /// The one key has only A, so a repeat within the window leaves the slot as A and redraws the
    /// same sprite; the three key behaves the same with E.
    /// </summary>
    public void pressOne()
    {
        buttonCancelLastRoutine(1);

        if (curruntInputSlot == 1)
        {
            checkInput(inputText1);
        }
        else if (curruntInputSlot == 2)
        {
            checkInput(inputText2);
        }
        else if (curruntInputSlot == 3)
        {
            checkInput(inputText3);
        }
        else if (curruntInputSlot == 4)
        {
            checkInput(inputText4);
        }

        buttonPressedDelay(1);
        changeSprite(curruntInputSlot, letterIndex);
        checkIfCorrect();

        void checkInput(TextMeshProUGUI inputSlot)
        {
            if (inputSlot.text == "-")
            {
                inputSlot.text = "A";
                letterIndex = 0;
            }
        }
    }

    /// <summary>
    /// Example: pressing 2 twice within a second into an empty slot writes B then C; a third press
    /// gives D and a fourth wraps back to B.
    /// </summary>
    public void pressTwo()
    {
        buttonCancelLastRoutine(2);

        if (curruntInputSlot == 1)
        {
            checkInput(inputText1);
        }
        else if (curruntInputSlot == 2)
        {
            checkInput(inputText2);
        }
        else if (curruntInputSlot == 3)
        {
            checkInput(inputText3);
        }
        else if (curruntInputSlot == 4)
        {
            checkInput(inputText4);
        }

        buttonPressedDelay(2);
        changeSprite(curruntInputSlot, letterIndex);
        checkIfCorrect();

        void checkInput(TextMeshProUGUI inputSlot)
        {
            if (inputSlot.text == "-")
            {
                inputSlot.text = "B";
                letterIndex = 1;
            }
            else if (inputSlot.text == "B")
            {
                inputSlot.text = "C";
                letterIndex = 2;
            }
            else if (inputSlot.text == "C")
            {
                inputSlot.text = "D";
                letterIndex = 3;
            }
            else if (inputSlot.text == "D")
            {
                inputSlot.text = "B";
                letterIndex = 1;
            }
        }
    }

    public void pressThree()
    {
        buttonCancelLastRoutine(3);

        if (curruntInputSlot == 1)
        {
            checkInput(inputText1);
        }
        else if (curruntInputSlot == 2)
        {
            checkInput(inputText2);
        }
        else if (curruntInputSlot == 3)
        {
            checkInput(inputText3);
        }
        else if (curruntInputSlot == 4)
        {
            checkInput(inputText4);
        }

        buttonPressedDelay(3);
        changeSprite(curruntInputSlot, letterIndex);
        checkIfCorrect();

        void checkInput(TextMeshProUGUI inputSlot)
        {
            if (inputSlot.text == "-")
            {
                inputSlot.text = "E";
                letterIndex = 4;
            }
        }
    }

    public void pressFour()
    {
        buttonCancelLastRoutine(4);

        if (curruntInputSlot == 1)
        {
            checkInput(inputText1);
        }
        else if (curruntInputSlot == 2)
        {
            checkInput(inputText2);
        }
        else if (curruntInputSlot == 3)
        {
            checkInput(inputText3);
        }
        else if (curruntInputSlot == 4)
        {
            checkInput(inputText4);
        }

        buttonPressedDelay(4);
        changeSprite(curruntInputSlot, letterIndex);
        checkIfCorrect();

        void checkInput(TextMeshProUGUI inputSlot)
        {
            if (inputSlot.text == "-")
            {
                inputSlot.text = "F";
                letterIndex = 5;
            }
            else if (inputSlot.text == "F")
            {
                inputSlot.text = "G";
                letterIndex = 6;
            }
            else if (inputSlot.text == "G")
            {
                inputSlot.text = "H";
                letterIndex = 7;
            }
            else if (inputSlot.text == "H")
            {
                inputSlot.text = "F";
                letterIndex = 5;
            }
        }
    }

    public void pressFive()
    {
        buttonCancelLastRoutine(5);

        if (curruntInputSlot == 1)
        {
            checkInput(inputText1);
        }
        else if (curruntInputSlot == 2)
        {
            checkInput(inputText2);
        }
        else if (curruntInputSlot == 3)
        {
            checkInput(inputText3);
        }
        else if (curruntInputSlot == 4)
        {
            checkInput(inputText4);
        }

        buttonPressedDelay(5);
        changeSprite(curruntInputSlot, letterIndex);
        checkIfCorrect();

        void checkInput(TextMeshProUGUI inputSlot)
        {
            if (inputSlot.text == "-")
            {
                inputSlot.text = "I";
                letterIndex = 8;
            }
            else if (inputSlot.text == "I")
            {
                inputSlot.text = "J";
                letterIndex = 9;
            }
            else if (inputSlot.text == "J")
            {
                inputSlot.text = "K";
                letterIndex = 10;
            }
            else if (inputSlot.text == "K")
            {
                inputSlot.text = "I";
                letterIndex = 8;
            }
        }
    }

    public void pressSix()
    {
        buttonCancelLastRoutine(6);

        if (curruntInputSlot == 1)
        {
            checkInput(inputText1);
        }
        else if (curruntInputSlot == 2)
        {
            checkInput(inputText2);
        }
        else if (curruntInputSlot == 3)
        {
            checkInput(inputText3);
        }
        else if (curruntInputSlot == 4)
        {
            checkInput(inputText4);
        }

        buttonPressedDelay(6);
        changeSprite(curruntInputSlot, letterIndex);
        checkIfCorrect();

        void checkInput(TextMeshProUGUI inputSlot)
        {
            if (inputSlot.text == "-")
            {
                inputSlot.text = "L";
                letterIndex = 11;
            }
            else if (inputSlot.text == "L")
            {
                inputSlot.text = "M";
                letterIndex = 12;
            }
            else if (inputSlot.text == "M")
            {
                inputSlot.text = "N";
                letterIndex = 13;
            }
            else if (inputSlot.text == "N")
            {
                inputSlot.text = "L";
                letterIndex = 11;
            }
        }
    }

    public void pressSeven()
    {
        buttonCancelLastRoutine(7);

        if (curruntInputSlot == 1)
        {
            checkInput(inputText1);
        }
        else if (curruntInputSlot == 2)
        {
            checkInput(inputText2);
        }
        else if (curruntInputSlot == 3)
        {
            checkInput(inputText3);
        }
        else if (curruntInputSlot == 4)
        {
            checkInput(inputText4);
        }

        buttonPressedDelay(7);
        changeSprite(curruntInputSlot, letterIndex);
        checkIfCorrect();

        void checkInput(TextMeshProUGUI inputSlot)
        {
            if (inputSlot.text == "-")
            {
                inputSlot.text = "O";
                letterIndex = 14;
            }
            else if (inputSlot.text == "O")
            {
                inputSlot.text = "P";
                letterIndex = 15;
            }
            else if (inputSlot.text == "P")
            {
                inputSlot.text = "Q";
                letterIndex = 16;
            }
            else if (inputSlot.text == "Q")
            {
                inputSlot.text = "O";
                letterIndex = 14;
            }
        }
    }

    public void pressEight()
    {
        buttonCancelLastRoutine(8);

        if (curruntInputSlot == 1)
        {
            checkInput(inputText1);
        }
        else if (curruntInputSlot == 2)
        {
            checkInput(inputText2);
        }
        else if (curruntInputSlot == 3)
        {
            checkInput(inputText3);
        }
        else if (curruntInputSlot == 4)
        {
            checkInput(inputText4);
        }

        buttonPressedDelay(8);
        changeSprite(curruntInputSlot, letterIndex);
        checkIfCorrect();

        void checkInput(TextMeshProUGUI inputSlot)
        {
            if (inputSlot.text == "-")
            {
                inputSlot.text = "R";
                letterIndex = 17;
            }
            else if (inputSlot.text == "R")
            {
                inputSlot.text = "S";
                letterIndex = 18;
            }
            else if (inputSlot.text == "S")
            {
                inputSlot.text = "T";
                letterIndex = 19;
            }
            else if (inputSlot.text == "T")
            {
                inputSlot.text = "R";
                letterIndex = 17;
            }
        }
    }

    public void pressNine()
    {
        buttonCancelLastRoutine(9);

        if (curruntInputSlot == 1)
        {
            checkInput(inputText1);
        }
        else if (curruntInputSlot == 2)
        {
            checkInput(inputText2);
        }
        else if (curruntInputSlot == 3)
        {
            checkInput(inputText3);
        }
        else if (curruntInputSlot == 4)
        {
            checkInput(inputText4);
        }

        buttonPressedDelay(9);
        changeSprite(curruntInputSlot, letterIndex);
        checkIfCorrect();

        void checkInput(TextMeshProUGUI inputSlot)
        {
            if (inputSlot.text == "-")
            {
                inputSlot.text = "U";
                letterIndex = 20;
            }
            else if (inputSlot.text == "U")
            {
                inputSlot.text = "V";
                letterIndex = 21;
            }
            else if (inputSlot.text == "V")
            {
                inputSlot.text = "W";
                letterIndex = 22;
            }
            else if (inputSlot.text == "W")
            {
                inputSlot.text = "U";
                letterIndex = 20;
            }
        }
    }

    /// <summary>
    /// Slot numbers outside 1–4, such as 0 or the 5 and above reached by extra keys, match no
    /// branch, so nothing is drawn.
    /// </summary>
    private void changeSprite(int inputSlot, int number)
    {
        if (inputSlot == 1)
        {
            input1.sprite = lettersSprite[number];
        }
        else if (inputSlot == 2)
        {
            input2.sprite = lettersSprite[number];
        }
        else if (inputSlot == 3)
        {
            input3.sprite = lettersSprite[number];
        }
        else if (inputSlot == 4)
        {
            input4.sprite = lettersSprite[number];
        }
    }

    /// <summary>
    /// Advances the slot unless the same key is pressed again while lastRoutine is still set, which
    /// is the multi-tap case that keeps editing the current slot. Example: 6, 6 within a second
    /// stays in slot 1 (L then M); 6 then 2 moves to slot 2; 6, a pause over one second, then 6
    /// also moves to slot 2 because buttonPressed has cleared lastRoutine.
    /// </summary>
    private void buttonCancelLastRoutine(int btnLastPressed)
    {
        if (lastButtonPressedNumber == 0)
        {
            curruntInputSlot++;
        }
        else if (lastButtonPressedNumber != 0 && lastButtonPressedNumber != btnLastPressed)
        {
            curruntInputSlot++;
        }
        else if (lastRoutine == null)
        {
            {
                curruntInputSlot++;
            }
        }

        // Stops the running routine without nulling lastRoutine; each handler reassigns it right
        // after through buttonPressedDelay. A running evaluation is cancelled here as well, so any
        // key pressed during its wait restarts it.
        if (lastRoutine != null)
        {
            StopCoroutine(lastRoutine);
        }
    }

    /// <summary>
    /// Must run after the slot decision, because it overwrites lastRoutine and
    /// lastButtonPressedNumber, the two values buttonCancelLastRoutine compares.
    /// </summary>
    private void buttonPressedDelay(int btnLastPressed)
    {
        lastRoutine = buttonPressed();
        lastButtonPressedNumber = btnLastPressed;
        StartCoroutine(lastRoutine);
    }

    /// <summary>
    /// Key light: green for one second, then clearing lastRoutine closes the multi-tap window. If
    /// stopped early it never reaches those lines, so green stays on until another method turns it
    /// off.
    /// </summary>
    private System.Collections.IEnumerator buttonPressed()
    {
        lightGreen.SetActive(true);
        yield return waitForOneSecond;
        lastRoutine = null;
        lightGreen.SetActive(false);
    }

    /// <summary>
    /// Runs after every key press. loc is the first two characters of loadText.pageNum, so that
    /// string must be at least two long. Only a filled fourth slot starts the evaluation, which
    /// then becomes lastRoutine: the same fourth key within the second still counts as a multi-tap
    /// and cycles slot four, and any other key pushes the slot past 4 but restarts the wait.
    /// </summary>
    public void checkIfCorrect()
    {
        loc = loadText.pageNum.Substring(0, 2);

        if (inputText4.text != "-")
        {
            if (lastRoutine != null)
            {
                StopCoroutine(lastRoutine);
            }
            lastRoutine = correctAnimationDelay();
            StartCoroutine(lastRoutine);
        }
    }

    /// <summary>
    /// The word is read only after a full second with no key press, since each press restarts this
    /// coroutine. Example: 6, 6, 6, 1, 2, 2, 6 fills N, A, C, L, and one second later the safe
    /// unlocks.
    /// </summary>
    private System.Collections.IEnumerator correctAnimationDelay()
    {
        yield return waitForOneSecond;
        entered = inputText1.text + inputText2.text + inputText3.text + inputText4.text;

        // NACL is the only word that unlocks; every other word is rejected, and a few rejected
        // words also set loadText to a fixed page chosen by loc.
        if (entered == "NACL")
        {
            StartCoroutine(safeUnlock());
        }
        else if (entered == "SALT")
        {
            // The red reset starts before any page change, and the page changes only when loc
            // matches and the page is not already the target.
            wrongInput();
            if (loc == "11" && loadText.pageNum != "1107")
            {
                loadText.pageNum = "1107";
                loadText.ChangeScene();
            }
            // After the first branch sets the page, loc is still "11", so the two loc checks
            // exclude each other and at most one ChangeScene call follows.
            if (loc == "15" && loadText.pageNum != "1508")
            {
                loadText.pageNum = "1508";
                loadText.ChangeScene();
            }
        }
        else if (entered == "QCDR")
        {
            // This word changes the page only when loc is "11".
            wrongInput();
            if (loc == "11" && loadText.pageNum != "1108")
            {
                loadText.pageNum = "1108";
                loadText.ChangeScene();
            }
        }
        else if (entered == "FUCK" || entered == "CUNT" || entered == "SHIT" || entered == "TWAT" || entered == "WANK" || entered == "DICK" || entered == "COCK")
        {
            // These words change the page only when loc is "11".
            wrongInput();
            if (loc == "11" && loadText.pageNum != "1116")
            {
                loadText.pageNum = "1116";
                loadText.ChangeScene();
            }
        }
        else
        {
            wrongInput();
        }
    }

    /// <summary>
    /// Shows green and activates antiClickButtons, and unlike a wrong entry never hides them again.
    /// It is started without being stored in lastRoutine, so the clear key does not stop it. For a
    /// loc other than "11" or "15", pageNum keeps its value but ChangeScene is still called.
    /// </summary>
    private System.Collections.IEnumerator safeUnlock()
    {
        lightGreen.SetActive(true);
        antiClickButtons.SetActive(true);
        yield return waitForOneSecond;
        if (loc == "11")
        {
            loadText.pageNum = "1109";
        }
        if (loc == "15")
        {
            loadText.pageNum = "1509";
        }
        loadText.ChangeScene();
    }

    private void wrongInput()
    {
        // The fourth letter's key-light routine was stopped by checkIfCorrect before it could
        // turn green off, so it is turned off here.
        lightGreen.SetActive(false);
        // antiClickButtons stays active for the one-second red phase and is hidden again by
        // wrongInputDelay.
        lightRed.SetActive(true);
        antiClickButtons.SetActive(true);
        StartCoroutine(wrongInputDelay());
    }

    private System.Collections.IEnumerator wrongInputDelay()
    {
        yield return waitForOneSecond;
        // Blanking the slots also zeroes the slot counter and previous key, so entry starts again
        // at slot one.
        resetDisplay();
        lightRed.SetActive(false);
        antiClickButtons.SetActive(false);
    }
}
