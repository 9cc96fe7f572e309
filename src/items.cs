/*
 * Runs the inventory bar, with one button per item shown or hidden from the shared conditions
 * flags, plus the action run when each button is pressed. Most actions check the current page code
 * in loadText.pageNum, replace it with a target page and call ChangeScene, and they do nothing on
 * any other page. The diary note, moon poem, quiz tips and quiz sheet open full-screen close-up
 * panels instead when off their story pages, and only one of those four panels is kept open at a
 * time. The static Used flags are also read by iconsUpdate to decide which icons flash.
 */
using UnityEngine;
using UnityEngine.UI;

public class items : MonoBehaviour {

    [SerializeField]
    public GameObject DiaryNoteFG, MoonPoemFG, QuizTipsFG, QuizSheetFG;
    public Image DiaryNoteIMG, MoonPoemIMG, QuizTipsIMG, QuizSheetDefaultIMG;
    string DiaryNoteDIR = "Images/Items/FGDiaryNote";
    string MoonPoemDIR = "Images/Items/FGMoonPoem";
    string QuizTipsDIR = "Images/Items/FGQuizTips";
    string QuizSheetDefaultDIR = "Images/QuizSheet/FGQuizSheetDefault";
    public GameObject FiftyRoublesBtn, DrinksBtn, QuizTipsBtn, MedugalPastillesBtn, DartsBtn, PermissionNoteBtn, ClothesBtn, ShopKeyBtn, TiriaeaBtn, 
            quizSheetBtn, moonPoemBtn, gateKeyBtn, smallKeyBtn, memoryStickBtn, armyKnifeBtn, radioBtn, daisyDiaryBtn, medugalVialBtn;

    /// <summary>
    /// Static, so each holds one value for the whole game rather than one per instance; newGame
    /// resets all of them to false.
    /// </summary>
    public static bool fiftyRoublesUsed, drinksUsed, quizTipsUsed, medugalPastillesUsed, dartsUsed, permissionNoteUsed, clothesUsed, shopKeyUsed, tiriaeaUsed, quizSheetUsed, 
        moonPoemUsed, gateKeyUsed, smallKeyUsed, memoryStickUsed, armyKnifeUsed, radioUsed, daisyDiaryUsed, medugalVialUsed;
    /// <summary>
    /// Record whether each close-up panel is open, so a second press on the same item closes it
    /// instead of opening it again.
    /// </summary>
    bool DaisyDiaryFGOPEN, MoonPoemFGOPEN, QuizSheetFGOPEN, QuizTipsFGOPEN;

    conditions conditions;
    loadText loadText;
    soundFX soundFX;
    quizSheetScript quizSheetScript;

	/// <summary>
	/// Finds the other controllers once at startup; FindObjectOfType returns null when no such
	/// object is in the loaded scenes, and any later call through that field would then throw.
	/// </summary>
	void Awake () {
        conditions = FindObjectOfType<conditions>();
        loadText = FindObjectOfType<loadText>();
        soundFX = FindObjectOfType<soundFX>();
        quizSheetScript = FindObjectOfType<quizSheetScript>();
    }

    /// <summary>
    /// Resets the inventory for a fresh game by hiding every item button and clearing every Used
    /// and panel-open flag. It leaves the conditions flags alone; checkEnableButtons reads those to
    /// show the buttons again.
    /// </summary>
    public void newGame () {
        FiftyRoublesBtn.SetActive(false);
        DrinksBtn.SetActive(false);
        QuizTipsBtn.SetActive(false);
        MedugalPastillesBtn.SetActive(false);
        DartsBtn.SetActive(false);
        PermissionNoteBtn.SetActive(false);
        ClothesBtn.SetActive(false);
        ShopKeyBtn.SetActive(false);
        TiriaeaBtn.SetActive(false);
        quizSheetBtn.SetActive(false);
        moonPoemBtn.SetActive(false);
        gateKeyBtn.SetActive(false);
        smallKeyBtn.SetActive(false);
        memoryStickBtn.SetActive(false);
        armyKnifeBtn.SetActive(false);
        radioBtn.SetActive(false);
        daisyDiaryBtn.SetActive(false);
        medugalVialBtn.SetActive(false);

        fiftyRoublesUsed = false;
        drinksUsed = false;
        quizTipsUsed = false;
        medugalPastillesUsed = false;
        dartsUsed = false;
        permissionNoteUsed = false;
        clothesUsed = false;
        shopKeyUsed = false;
        tiriaeaUsed = false;
        quizSheetUsed = false;
        moonPoemUsed = false;
        gateKeyUsed = false;
        smallKeyUsed = false;
        memoryStickUsed = false;
        armyKnifeUsed = false;
        radioUsed = false;
        daisyDiaryUsed = false;
        medugalVialUsed = false;
        DaisyDiaryFGOPEN = false;
        MoonPoemFGOPEN = false;
        QuizSheetFGOPEN = false;
        QuizTipsFGOPEN = false;
    }

	/// <summary>
	/// Copies each conditions flag onto its button in both directions, so a button hides again if
	/// its flag is cleared; the bar changes only when this is called after the flags change.
	/// </summary>
	public void checkEnableButtons () {
        if (conditions.fiftyRoubles)
        {
            FiftyRoublesBtn.SetActive(true);
        }
        else
            FiftyRoublesBtn.SetActive(false);

        if (conditions.drinks)
        {
            DrinksBtn.SetActive(true);
        }
        else
            DrinksBtn.SetActive(false);

        if (conditions.quizTips)
        {
            QuizTipsBtn.SetActive(true);
        }
        else
            QuizTipsBtn.SetActive(false);

        if (conditions.medugalPastilles)
        {
            MedugalPastillesBtn.SetActive(true);
        }
        else
            MedugalPastillesBtn.SetActive(false);

        if (conditions.darts)
        {
            DartsBtn.SetActive(true);
        }
        else
            DartsBtn.SetActive(false);

        if (conditions.permissionNote)
        {
            PermissionNoteBtn.SetActive(true);
        }
        else
            PermissionNoteBtn.SetActive(false);

        if (conditions.clothes)
        {
            ClothesBtn.SetActive(true);
        }
        else
            ClothesBtn.SetActive(false);

        if (conditions.shopKey)
        {
            ShopKeyBtn.SetActive(true);
        }
        else
            ShopKeyBtn.SetActive(false);

        if (conditions.tiriaea)
        {
            TiriaeaBtn.SetActive(true);
        }
        else
            TiriaeaBtn.SetActive(false);

        if (conditions.quizSheet)
        {
            quizSheetBtn.SetActive(true);
        }
        else
            quizSheetBtn.SetActive(false);

        if (conditions.moonPoem)
        {
            moonPoemBtn.SetActive(true);
        }
        else
            moonPoemBtn.SetActive(false);

        if (conditions.gateKey)
        {
            gateKeyBtn.SetActive(true);
        }
        else
            gateKeyBtn.SetActive(false);

        if (conditions.smallKey)
        {
            smallKeyBtn.SetActive(true);
        }
        else
            smallKeyBtn.SetActive(false);

        if (conditions.memoryStick)
        {
            memoryStickBtn.SetActive(true);
        }
        else
            memoryStickBtn.SetActive(false);

        if (conditions.armyKnife)
        {
            armyKnifeBtn.SetActive(true);
        }
        else
            armyKnifeBtn.SetActive(false);

        if (conditions.radio)
        {
            radioBtn.SetActive(true);
        }
        else
            radioBtn.SetActive(false);

        if (conditions.daisyDiary)
        {
            daisyDiaryBtn.SetActive(true);
        }
        else
            daisyDiaryBtn.SetActive(false);

        if (conditions.medugalVial)
        {
            medugalVialBtn.SetActive(true);
        }
        else
            medugalVialBtn.SetActive(false);
    }

    /// <summary>
    /// Jumps to page 3306 from any page, with no page check.
    /// </summary>
    public void PressBigRedBtn()
    {
        loadText.pageNum = "3306";
        this.loadText.ChangeScene();
    }
	/// <summary>
	/// The single-target actions below share one shape: return early unless the page is in the
	/// accepted set, then set the target page before calling ChangeScene, so ChangeScene sees the
	/// new page.
	/// </summary>
	public void openFiftyRoubles () {
        if (loadText.pageNum != "1301" && loadText.pageNum != "1303" && loadText.pageNum != "1305" && loadText.pageNum != "1307") { return; }
        loadText.pageNum = "1302";
        this.loadText.ChangeScene();
    }
    public void openDrinks()
    {
        if (loadText.pageNum != "0402") { return; }
        loadText.pageNum = "0407";
        this.loadText.ChangeScene();
    }
    public void openQuizTips()
    {
        // On pages 1404 and 1405 the tips advance the story to 1406; on any other page they toggle
        // their close-up panel instead.
        if (loadText.pageNum == "1404" || loadText.pageNum == "1405")
        {
            loadText.pageNum = "1406";
            this.loadText.ChangeScene();
        }
        else
        {
            if (!QuizTipsFGOPEN)
            {
                QuizTipsFGOPEN = true;
                QuizTipsIMG.sprite = Resources.Load<Sprite>(QuizTipsDIR);
                QuizTipsFG.SetActive(true);
                // Only one close-up is shown at a time; the other three panels are hidden and
                // their OPEN flags cleared, so the next press on one of those items opens it.
                DiaryNoteFG.SetActive(false);
                MoonPoemFG.SetActive(false);
                QuizSheetFG.SetActive(false);
                DaisyDiaryFGOPEN = MoonPoemFGOPEN = QuizSheetFGOPEN = false;
            }
            else
            {
                QuizTipsFG.SetActive(false);
                QuizTipsIMG.sprite = null;
                QuizTipsFGOPEN = false;
            }
        }
    }
    public void openQuizSheet()
    {
        if (!QuizSheetFGOPEN)
        {
            // The quiz sheet has no page action, so every press toggles the panel, and
            // checkQuizSheet runs before the panel is shown each time it opens.
            quizSheetScript.checkQuizSheet();
            QuizSheetFGOPEN = true;
            QuizSheetDefaultIMG.sprite = Resources.Load<Sprite>(QuizSheetDefaultDIR);
            QuizSheetFG.SetActive(true);
            DiaryNoteFG.SetActive(false);
            MoonPoemFG.SetActive(false);
            QuizTipsFG.SetActive(false);
            DaisyDiaryFGOPEN = MoonPoemFGOPEN = QuizTipsFGOPEN = false;
        }
        else
        {
            QuizSheetFG.SetActive(false);
            QuizSheetDefaultIMG.sprite = null;
            // Closing also clears the three answer images held by quizSheetScript, not only this
            // class's default sheet image.
            quizSheetScript.QuizSheetPharmIMG.sprite = null;
            quizSheetScript.QuizSheetSecIMG.sprite = null;
            quizSheetScript.QuizSheetFinanIMG.sprite = null;
            QuizSheetFGOPEN = false;
        }
    }
    public void openMedugalPastilles()
    {
        if (loadText.pageNum != "0505" && loadText.pageNum != "0511" ) { return; }
        loadText.pageNum = "0506";
        this.loadText.ChangeScene();
    }
    public void openPermissionNote()
    {
        // Two page groups lead to different targets: 0801 and 0803 to 0807 go to 0802, and 0405
        // goes to 0406. Once the first branch has set 0802, the second test fails, so each press
        // makes at most one scene change.
        if (loadText.pageNum == "0801" || loadText.pageNum == "0803" || loadText.pageNum == "0804" || loadText.pageNum == "0805" || loadText.pageNum == "0806" || loadText.pageNum == "0807")
        {
            loadText.pageNum = "0802";
            this.loadText.ChangeScene();
        }
        if (loadText.pageNum == "0405")
        {
            loadText.pageNum = "0406";
            this.loadText.ChangeScene();
        }
    }
    public void openClothes()
    {
        if (loadText.pageNum != "0605" && loadText.pageNum != "0606" && loadText.pageNum != "0611") { return; }
        loadText.pageNum = "0607";
        this.loadText.ChangeScene();
    }
    public void openShopKey()
    {
        if (loadText.pageNum != "0704" ) { return; }
        loadText.pageNum = "0705";
        this.loadText.ChangeScene();
    }
    public void openTiriaea()
    {
        if (loadText.pageNum != "2003") { return; }
        // Darts and Tiriaea share this action: on page 2003, holding both items leads to 2004,
        // while holding only one leads to 2005.
        if (conditions.darts && conditions.tiriaea)
        {
            loadText.pageNum = "2004";
        }
        else
        {
            loadText.pageNum = "2005";
        }
        this.loadText.ChangeScene();
    }
    public void openDarts() // same as Tiriaea
    {
        openTiriaea();
    }
    public void openMoonPoem()
    {
        if (loadText.pageNum == "2108" || loadText.pageNum == "2109" || loadText.pageNum == "2110" || loadText.pageNum == "2111" || loadText.pageNum == "2113")
        {
            loadText.pageNum = "2112";
            this.loadText.ChangeScene();
        }
        else
        {
            // Off the poem's story pages 2108 to 2111 and 2113, the poem toggles its close-up
            // instead; 2112 is not in that list, so pressing the poem again on 2112 opens the
            // panel.
            if (!MoonPoemFGOPEN)
            {
                MoonPoemFGOPEN = true;
                MoonPoemIMG.sprite = Resources.Load<Sprite>(MoonPoemDIR);
                QuizTipsFG.SetActive(false);
                DiaryNoteFG.SetActive(false);
                MoonPoemFG.SetActive(true);
                QuizSheetFG.SetActive(false);
                QuizTipsFGOPEN = DaisyDiaryFGOPEN = QuizSheetFGOPEN = false;
            }
            else
            {
                MoonPoemFG.SetActive(false);
                MoonPoemIMG.sprite = null;
                MoonPoemFGOPEN = false;
            }
        }
    }
    public void openArmyKnife()
    {
        if (loadText.pageNum != "2405") { return; }
        loadText.pageNum = "2407";
        this.loadText.ChangeScene();
    }
    public void openRadio()
    {
        if (loadText.pageNum != "2501") { return; }
        loadText.pageNum = "2508";
        this.loadText.ChangeScene();
    }
    public void openDaisyDiary()
    {
        if (loadText.pageNum == "2601" || loadText.pageNum == "2602" || loadText.pageNum == "2603" || loadText.pageNum == "2604")
        {
            // Of the actions in this class, only this one sets its item's Used flag, which also
            // stops the diary overlay from lighting in iconsUpdate.
            daisyDiaryUsed = true;
            loadText.pageNum = "2605";
            this.loadText.ChangeScene();
        }
        else
        {
            if (!DaisyDiaryFGOPEN)
            {
                DaisyDiaryFGOPEN = true;
                DiaryNoteIMG.sprite = Resources.Load<Sprite>(DiaryNoteDIR);
                QuizTipsFG.SetActive(false);
                DiaryNoteFG.SetActive(true);
                MoonPoemFG.SetActive(false);
                QuizSheetFG.SetActive(false);
                QuizTipsFGOPEN = MoonPoemFGOPEN = QuizSheetFGOPEN = false;
            }
            else
            {
                DiaryNoteFG.SetActive(false);
                DiaryNoteIMG.sprite = null;
                DaisyDiaryFGOPEN = false;
            }
        }
    }
    public void openGatekey()
    {
        // Also accepted on page 3008, which iconsUpdate does not list for the gate key overlay, so
        // the key works there without flashing.
        if (loadText.pageNum != "2901" && loadText.pageNum != "2902" && loadText.pageNum != "2911" && loadText.pageNum != "2912" && loadText.pageNum != "3008") { return; }
        loadText.pageNum = "2903";
        this.loadText.ChangeScene();
    }
    public void openSmallkey()
    {
        if (loadText.pageNum != "2107") { return; }
        // The small key's target, 2108, is itself one of the moon poem's accepted pages, so the
        // poem can be used right after the key.
        loadText.pageNum = "2108";
        this.loadText.ChangeScene();
    }
    public void openMedugalVial()
    {
        if (loadText.pageNum != "3402") { return; }
        loadText.pageNum = "3403";
        this.loadText.ChangeScene();
    }
    public void openMemoryStick()
    {
        if (loadText.pageNum != "3303" && loadText.pageNum != "3304" && loadText.pageNum != "3307") { return; }
        loadText.pageNum = "3305";
        this.loadText.ChangeScene();
    }
}
