using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Story controller of the GameScene: shows the page in pageNum with its text and choices from the
/// story file, then hands the page on to the rest of the scene and saves the game.
/// </summary>
public class loadText : MonoBehaviour
{
    /// <summary>
    /// The page to show and the page shown before. Static, so the title's new and load games can
    /// set the page before GameScene loads.
    /// </summary>
    public static string pageNum = "0001";
    public static string lastpageNum = "0001";

    public TextMeshProUGUI storyText;
    public GameObject choiceBtn1, choiceBtn2, choiceBtn3, choiceBtn4, choiceBtn5, choiceBtn6;

    /// <summary>
    /// Pages by id. The story file holds one page a line, tab-separated: the page id, its text,
    /// then up to six choices, each written target|label.
    /// </summary>
    Dictionary<string, string[]> story = new Dictionary<string, string[]>();
    GameObject[] choiceBtns;
    string[] choiceTargets = new string[6];

    conditions conditions;
    loadLocation loadLocation;
    soundFX soundFX;
    items items;
    iconsUpdate iconsUpdate;
    AchievementsNewground AchievementsNewground;

    void Awake()
    {
        conditions = FindObjectOfType<conditions>();
        loadLocation = FindObjectOfType<loadLocation>();
        soundFX = FindObjectOfType<soundFX>();
        items = FindObjectOfType<items>();
        iconsUpdate = FindObjectOfType<iconsUpdate>();
        AchievementsNewground = FindObjectOfType<AchievementsNewground>();

        foreach (string line in Resources.Load<TextAsset>("story").text.Split('\n'))
        {
            string[] cells = line.TrimEnd('\r').Split('\t');
            if (cells.Length > 1)
            {
                story[cells[0]] = cells;
            }
        }

        choiceBtns = new GameObject[] { choiceBtn1, choiceBtn2, choiceBtn3, choiceBtn4, choiceBtn5, choiceBtn6 };
        for (int i = 0; i < choiceBtns.Length; i++)
        {
            int choice = i;
            choiceBtns[i].GetComponent<Button>().onClick.AddListener(() => choose(choice));
        }
    }

    // Runs after every Awake of the scene, so each script has found its components.
    void Start()
    {
        ChangeScene();
    }

    void choose(int choice)
    {
        pageNum = choiceTargets[choice];
        ChangeScene();
    }

    public void ChangeScene()
    {
        // Resolves the redirect into pageNum first, so everything below shows the resolved page.
        conditions.checkConditions();

        string[] page = story[pageNum];
        storyText.text = page[1];
        // Only the first four choices can be locked by conditions.
        bool[] choiceEnabled = { conditions.c1Enabled, conditions.c2Enabled, conditions.c3Enabled, conditions.c4Enabled, true, true };
        for (int i = 0; i < choiceBtns.Length; i++)
        {
            bool shown = i + 2 < page.Length;
            choiceBtns[i].SetActive(shown);
            if (shown)
            {
                string[] choice = page[i + 2].Split('|');
                choiceTargets[i] = choice[0];
                choiceBtns[i].transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = choice[1];
                choiceBtns[i].GetComponent<Button>().interactable = choiceEnabled[i];
            }
        }

        // The effects are cleared first: changeLocations' car scenes load soundFX's car door clip.
        soundFX.checkSFX(pageNum);
        loadLocation.changeLocations();
        items.checkEnableButtons();
        iconsUpdate.changeIcons();
        AchievementsNewground.checkAchievements();

        // Saved last, so the saved page is already marked visited, as resetPage expects.
        lastpageNum = pageNum;
        saveLoadGame.saveGame();
    }
}
