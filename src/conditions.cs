/*
 * Tracks visited pages and held items in static flags and decides which page code is actually
 * shown. checkConditions takes loadText.pageNum and lets altPage swap it for an alternate code
 * according to visit and item flags. It then uses that code to set which of four choices are
 * enabled, mark the page as visited, and grant or remove items, and it writes the code back to
 * loadText.pageNum. All flags are static, so other classes such as AchievementsNewground read the
 * same values, and the values persist between calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class conditions : MonoBehaviour {

    public CanvasGroup DeathIMG;

	//Flags
    public static bool visited0101;

    public static bool visited0401;
    public static bool visited0407;
	public static bool visited0406;
	public static bool visited0408;
	public static bool visited0501;
	public static bool visited0602;
	public static bool visited0506;
	public static bool visited0601;
	public static bool visited0607;
	public static bool visited0608;
	public static bool visited0611;
	public static bool visited0612;
	public static bool visited0613;
	public static bool visited1206;
	public static bool visited0705;

	public static bool visited0801;
	public static bool visited0902;
	public static bool visited1001;
	public static bool visited1103;
	public static bool visited1201;
	public static bool visited1207;
	public static bool visited1301;

	public static bool visited0102;
	public static bool visited0104;
	public static bool visited0202;
	public static bool visited0205;
	public static bool visited0403;
	public static bool visited0804;
	public static bool visited0504;
	public static bool visited0508;
	public static bool visited1404;
	public static bool visited1903;
	public static bool visited2004;
	public static bool visited2005;
	public static bool visited1602;
	public static bool visited1703;
	public static bool visited1803;
	public static bool visited3001;
	public static bool visited2903;
	public static bool visited2403;
	public static bool visited2108;
	public static bool visited2308;
	public static bool visited3305;
	public static bool visited2604;
	public static bool visited2506;
	public static bool visited3403;
	public static bool visited2104;
	public static bool visited2105;
	public static bool visited1501;
	public static bool visited1109;
	public static bool visited2101;
	public static bool visited2303;
	public static bool visited2407;
	public static bool visited2409;
	public static bool visited2501;
	public static bool visited2510;
	public static bool visited2801;
	public static bool visited2808;
	public static bool visited2908;
	public static bool visited2911;

	public static bool visited2103;
	public static bool visited3102;
	public static bool visited3103;

	public static bool visited3301;
	public static bool visited3302;
	public static bool visited3303;
	public static bool visited2304;
	public static bool visited2912;
	public static bool visited2906;
	public static bool visited1104;
	public static bool visited2505;
	public static bool visited3003;

	public static bool visited1509;

	/// <summary>
	/// Item flags written by logItems and the CHEAT methods. Unlike the visited flags, several are
	/// cleared again on later pages; for example, fiftyRoubles is set on 0403 and cleared on 0608
	/// or 1302. altPage also reads tiriaea.
	/// </summary>
	public static bool fiftyRoubles;
	public static bool drinks;
	public static bool quizTips;
	public static bool medugalPastilles;
	public static bool darts;
	public static bool permissionNote;
	public static bool clothes;
	public static bool shopKey;
	public static bool tiriaea;
	public static bool quizSheet;
	public static bool moonPoem;
	public static bool pharmacyAnswers;
	public static bool financeAnswers;
	public static bool securityAnswers;
	public static bool gateKey;
	public static bool smallKey;
	public static bool memoryStick;
	public static bool armyKnife;
	public static bool radio;
	public static bool daisyDiary;
	public static bool medugalVial;

	/// <summary>
	/// enableChoices resets all four to true on every call and then clears some for the resolved
	/// page; nothing else in this class writes them.
	/// </summary>
	public static bool c1Enabled;
	public static bool c2Enabled;
	public static bool c3Enabled;
	public static bool c4Enabled;

	public static bool c1Alt;
	public static bool c2Alt;
	public static bool c3Alt;

	string page;
	string lastPage;
    string loadPage;

	soundAmbi soundAmbi;
	soundMusic soundMusic;

	//Cheats
	public void CHEATroubles ()
	{
		// Each CHEAT method only sets one item flag to true and touches no visited flag, so the
		// only effect on altPage comes from CHEATtiriaea, because tiriaea redirects 1106 and 1507.
		fiftyRoubles = true;
	}
	public void CHEATdrinks ()
	{
		drinks = true;
	}
	public void CHEATquizTips ()
	{
		quizTips = true;
	}
	public void CHEATmedugalPastilles ()
	{
		medugalPastilles = true;
	}
	public void CHEATdarts ()
	{
		darts = true;
	}public void CHEATpermissionNote ()
	{
		permissionNote = true;
	}
	public void CHEATclothes ()
	{
		clothes = true;
	}
	public void CHEATshopKey ()
	{
		shopKey = true;
	}
	public void CHEATtiriaea ()
	{
		tiriaea = true;
	}
	
	void Awake ()
	{
		soundAmbi = FindObjectOfType<soundAmbi>();
		soundMusic = FindObjectOfType<soundMusic>();
	}
	
	/// <summary>
	/// Runs its steps in a fixed order. altPage picks the page to show from the current flags, then
	/// enableChoices, logPageVisit and logItems all work on that resolved page. Visits are logged
	/// after altPage so that a page's first visit does not trigger its own revisit redirect. For
	/// example, on a first arrival at 0101 the page stays 0101 and only afterwards does visited0101
	/// become true, so the next arrival resolves to 0111.
	/// </summary>
	public void checkConditions ()
	{
		page = loadText.pageNum;
		// Substring(0, 2) needs lastpageNum to be at least two characters long, or it throws
		// ArgumentOutOfRangeException; only the first two characters are kept.
		lastPage = loadText.lastpageNum.Substring(0,2);

        altPage(page, lastPage);
        enableChoices(loadPage);
        logPageVisit(loadPage);
        logItems(loadPage);

        loadText.pageNum = loadPage;
	}

	/// <summary>
	/// Starts with all four choices enabled so nothing carries over from the previous page. It then
	/// clears one choice when the page belongs to a listed group and a given flag is set, or in
	/// some groups not yet set. A page that matches no rule keeps all four choices enabled.
	/// </summary>
	void enableChoices (string page)
	{
		c1Enabled = true;
        c2Enabled = true;
        c3Enabled = true;
        c4Enabled = true;

         if (page == "0401" && visited0403 == true)
            {
                c1Enabled = false;
            }
        if (page == "0402" && visited0403 == true)
            {
                c1Enabled = false;
            }
        if (page == "0404" && visited0403 == true)
            {
                c1Enabled = false;
            }
            
         // This group disables choice 1 while visited0612 is still false, the opposite sense to
         // the 0403 group above. For example, page 0503 reached before 0612 gives c1Enabled false.
         if (page == "0502" && visited0612 == false)
            {
                c1Enabled = false;
            }
        if (page == "0503" && visited0612 == false)
            {
                c1Enabled = false;
            }
        if (page == "0504" && visited0612 == false)
            {
                c1Enabled = false;
            }
        if (page == "0505" && visited0612 == false)
            {
                c1Enabled = false;
            }

        if (page == "0601" && visited0602 == true)
            {
                c2Enabled = false;
            }
        if (page == "0603" && visited0602 == true)
            {
                c2Enabled = false;
            }
        // Within one group, the choice that gets cleared can differ by page: 0604 clears c1,
        // whereas 0601 and 0603 clear c2.
        if (page == "0604" && visited0602 == true)
            {
                c1Enabled = false;
            }

        if (page == "0801" && visited0804 == true)
            {
                c2Enabled = false;
            }
        if (page == "0802" && visited0804 == true)
            {
                c2Enabled = false;
            }
        if (page == "0803" && visited0804 == true)
            {
                c1Enabled = false;
            }
        if (page == "0806" && visited0804 == true)
            {
                c2Enabled = false;
            }
        if (page == "0807" && visited0804 == true)
            {
                c2Enabled = false;
            }

        if (page == "1102" && visited0504 == false)
        {
            c1Enabled = false;
        }
        if (page == "1103" && visited0504 == false)
        {
            c1Enabled = false;
        }
        if (page == "1105" && visited0504 == false)
        {
            c1Enabled = false;
        }
        if (page == "1109" && visited0504 == false)
        {
            c1Enabled = false;
        }
        if (page == "1113" && visited0504 == false)
        {
            c1Enabled = false;
        }
        if (page == "1114" && visited0504 == false)
        {
            c1Enabled = false;
        }

		if (page == "2601" && visited2604 == true)
        {
            c3Enabled = false;
        }
        if (page == "2602" && visited2604 == true)
        {
            c2Enabled = false;
        }
        if (page == "2603" && visited2604 == true)
        {
            c2Enabled = false;
        }
        if (page == "2605" && visited2604 == true)
        {
            c3Enabled = false;
        }

		// In the 2903 group, 2901 clears c4 and 3008 clears c3, while the other pages clear c1.
		if (page == "2901" && visited2903 == false)
        {
            c4Enabled = false;
        }
        if (page == "2902" && visited2903 == false)
        {
            c1Enabled = false;
        }
        if (page == "2911" && visited2903 == false)
        {
            c1Enabled = false;
        }
        if (page == "2912" && visited2903 == false)
        {
            c1Enabled = false;
        }
        if (page == "3008" && visited2903 == false)
        {
            c3Enabled = false;
        }
	}

    /// <summary>
    /// Grants and removes items based on the resolved page. Each page is tested on its own rather
    /// than with else, so one page can set and clear several flags at once. Because this runs after
    /// altPage, a page that altPage redirects away from never reaches these checks. For example,
    /// 2403 becomes 2404 once visited2403 is set, so smallKey is granted only on the first visit.
    /// </summary>
    void logItems (string page)
    {
        if (page == "0403")
        {
            fiftyRoubles = true;
        }

        if (page == "0407")
        {
            drinks = false;
        }

        if (page == "0506")
        {
            quizTips = true;
            medugalPastilles = false;
        }

        if (page == "0508")
        {
            darts = true;
        }

        if (page == "0602")
        {
            permissionNote = true;
        }

        if (page == "0607")
        {
            clothes = false;
        }

        // Page 0608 clears both fiftyRoubles and drinks, whereas 1302 trades fiftyRoubles for
        // drinks.
        if (page == "0608")
        {
            fiftyRoubles = false;
            drinks = false;
        }

        if (page == "0802")
        {
            permissionNote = false;
            shopKey = true;
        }

        if (page == "0705")
        {
            shopKey = false;
        }

        if (page == "0902")
        {
            clothes = true;
        }

        if (page == "1104")
        {
            medugalPastilles = true;
        }

        if (page == "1109")
        {
            tiriaea = true;
        }

        if (page == "1302")
        {
            fiftyRoubles = false;
            drinks = true;
        }

		if (page == "1404")
        {
            quizSheet = true;
        }

		if (page == "1903")
        {
            quizSheet = false;
			quizTips = false;
        }

		if (page == "2004")
        {
            tiriaea = false;
			darts = false;
        }

		if (page == "2005")
        {
            darts = false;
        }

		if (page == "2402")
        {
            moonPoem = true;
        }

		if (page == "1602")
        {
            pharmacyAnswers = true;
        }

		if (page == "1703")
        {
            financeAnswers = true;
        }

		if (page == "1803")
        {
            securityAnswers = true;
        }

		if (page == "3001")
        {
            gateKey = true;
        }

		if (page == "2903")
        {
            gateKey = false;
        }

		if (page == "2403")
        {
            smallKey = true;
        }

		if (page == "2108")
        {
            smallKey = false;
        }

		if (page == "2308")
        {
            memoryStick = true;
        }

		if (page == "3305")
        {
            memoryStick = false;
        }

		if (page == "2604")
        {
            armyKnife = true;
        }

		if (page == "2506")
        {
            medugalVial = true;
        }

		if (page == "3403")
        {
            medugalVial = false;
        }

		if (page == "2104" || page == "2105")
        {
            radio = true;
        }

		if (page == "2503")
        {
            daisyDiary = true;
        }

		// Both 1109 and 1509 set tiriaea and 2004 clears it, so whichever of these pages was
		// reached last decides its value.
		if (page == "1509")
        {
            tiriaea = true;
        }
    }

    /// <summary>
    /// Sets the visited flag named after the resolved page, if one exists. Redirect targets such as
    /// 0111 or 1210 have no flag and leave every flag unchanged. As a result, a flag records the
    /// requested page only on calls where altPage kept that page.
    /// </summary>
    void logPageVisit (string page)
    {
        if (page == "0101")
        {
            visited0101 = true;
        }

        if (page == "0401")
        {
            visited0401 = true;
        }

        if (page == "0407")
        {
            visited0407 = true;
        }

		if (page == "0406")
        {
            visited0406 = true;
        }
		
		if (page == "0408")
        {
            visited0408 = true;
        }

		if (page == "0501")
        {
            visited0501 = true;
        }

		if (page == "0602")
        {
            visited0602 = true;
        }

		if (page == "0506")
        {
            visited0506 = true;
        }

		if (page == "0601")
        {
            visited0601 = true;
        }

		if (page == "0607")
        {
            visited0607 = true;
        }

		if (page == "0608")
        {
            visited0608 = true;
        }

		if (page == "0611")
        {
            visited0611 = true;
        }

		if (page == "0612")
        {
            visited0612 = true;
        }

		if (page == "0613")
        {
            visited0613 = true;
        }

		if (page == "1206")
        {
            visited1206 = true;
        }

		if (page == "0705")
        {
            visited0705 = true;
        }

		if (page == "0801")
        {
            visited0801 = true;
        }

		if (page == "0902")
        {
            visited0902 = true;
        }

		if (page == "1001")
        {
            visited1001 = true;
        }

		if (page == "1103")
        {
            visited1103 = true;
        }

		if (page == "1201")
        {
            visited1201 = true;
        }

		if (page == "1207")
        {
            visited1207 = true;
        }

		if (page == "1301")
        {
            visited1301 = true;
        }

		if (page == "0102")
        {
            visited0102 = true;
        }

		if (page == "0104")
        {
            visited0104 = true;
        }

		if (page == "0202")
        {
            visited0202 = true;
        }

		if (page == "0205")
        {
            visited0205 = true;
        }

		if (page == "0403")
        {
            visited0403 = true;
        }

		if (page == "0804")
        {
            visited0804 = true;
        }

		if (page == "0504")
        {
            visited0504 = true;
        }

		if (page == "0508")
        {
            visited0508 = true;
        }

		if (page == "1104")
        {
            visited1104 = true;
        }

		if (page == "2505")
        {
            visited2505 = true;
        }

		if (page == "3003")
        {
            visited3003 = true;
        }

		if (page == "1509")
        {
            visited1509 = true;
        }

		if (page == "1404")
        {
            visited1404 = true;
        }
		
		if (page == "1903")
        {
            visited1903 = true;
        }

		if (page == "2004")
        {
            visited2004 = true;
        }

		if (page == "2005")
        {
            visited2005 = true;
        }

		if (page == "1602")
        {
            visited1602 = true;
        }

		if (page == "1703")
        {
            visited1703 = true;
        }

		if (page == "1803")
        {
            visited1803 = true;
        }

		if (page == "3001")
        {
            visited3001 = true;
        }

		if (page == "2903")
        {
            visited2903 = true;
        }

		if (page == "2403")
        {
            visited2403 = true;
        }

		if (page == "2108")
        {
            visited2108 = true;
        }

		if (page == "2308")
        {
            visited2308 = true;
        }

		if (page == "3305")
        {
            visited3305 = true;
        }

		if (page == "2604")
        {
            visited2604 = true;
        }

		if (page == "2506")
        {
            visited2506 = true;
        }

		if (page == "3403")
        {
            visited3403 = true;
        }

		if (page == "2104")
        {
            visited2104 = true;
        }

		if (page == "2105")
        {
            visited2105 = true;
        }

		if (page == "1501")
        {
            visited1501 = true;
        }

		if (page == "1109")
        {
            visited1109 = true;
        }

		if (page == "2101")
        {
            visited2101 = true;
        }
		
		if (page == "2303")
        {
            visited2303 = true;
        }

		if (page == "2906")
        {
            visited2906 = true;
        }

		if (page == "2407")
        {
            visited2407 = true;
        }

		if (page == "2409")
        {
            visited2409 = true;
        }

		if (page == "2501")
        {
            visited2501 = true;
        }

		if (page == "2510")
        {
            visited2510 = true;
        }

		if (page == "2801")
        {
            visited2801 = true;
        }

		if (page == "2808")
        {
            visited2808 = true;
        }

		if (page == "2908")
        {
            visited2908 = true;
        }

		if (page == "2911")
        {
            visited2911 = true;
        }

		if (page == "2103")
        {
            visited2103 = true;
        }

		if (page == "3102")
		{
			visited3102 = true;
		}
		if (page == "3103")
        {
            visited3103 = true;
        }

		if (page == "3301")
        {
            visited3301 = true;
        }

		if (page == "3302")
        {
            visited3302 = true;
        }

		if (page == "3303")
        {
            visited3303 = true;
        }

		if (page == "2304")
        {
            visited2304 = true;
        }

		if (page == "2912")
        {
            visited2912 = true;
        }

		if (page == "2906")
        {
            visited2906 = true;
        }

		if (page == "2505")
        {
            visited2505 = true;
        }
    }

    /// <summary>
    /// Redirects a requested page to an alternate one. The checks run top to bottom on the same
    /// local page variable, so an earlier redirect can feed a later check. For example, 1201 with
    /// visited1201 becomes 1210, and if visited1207 is also set, the next check turns it into 1209.
    /// The 1206 check after that no longer matches, because page is now 1209.
    /// </summary>
    void altPage (string page, string lastPage)
    {
        if (page == "0101" && visited0101 == true)
        {
            page = "0111";
        }

		if (page == "0102" && visited0102 == true)
        {
            page = "0103";
        }

		if (page == "0104" && visited0104 == true)
        {
            page = "0105";
        }

		if (page == "0202" && visited0202 == true)
        {
            page = "0203";
        }

		if (page == "0205" && visited0205 == true)
        {
            page = "0206";
        }

		// 0405 becomes 0701, and because the 0701 check comes next, it becomes 0702 in the same
		// call if visited0705 is also set.
		if (page == "0405" && visited0406 == true)
        {
            page = "0701";
        }

		if (page == "0701" && visited0705 == true)
        {
            page = "0702";
        }

		if (page == "0801" && visited0801 == true)
        {
            page = "0806";
        }

		// visited0607 is tested first, so it wins over visited0902: with both set, 0901 becomes
		// 1201. The later 1201 checks can then turn that into 1210, and further into 1209 or 1208.
		if (page == "0901")
        {
			if (visited0607 == true)
			{
				page = "1201";
			}
			else if (visited0902 == true)
			{
				page = "0903";
			}
        }

		if (page == "1001" && visited1001 == true)
        {
            page = "1009";
        }

		if (page == "1101" && visited1103 == true)
        {
            page = "1102";
        }

		if (page == "1104" && visited1104 == true)
        {
            page = "1115";
        }

		if (page == "1106" && tiriaea == true)
        {
            page = "1114";
        }

		if (page == "1301")
        {
			if (visited0607 == true)
			{
				page = "1304";
			}
			else if (visited1301 == true)
			{
				page = "1307";
			}
        }

		if (page == "1501" && visited1501 == true)
        {
            page = "1502";
        }

		// && binds tighter than ||, so each pair is read together: 1507 becomes 1506 if tiriaea,
		// visited1109 or visited2004 is true.
		if (page == "1507" && tiriaea == true || page == "1507" && visited1109 == true || page == "1507" && visited2004 == true)
        {
            page = "1506";
        }

		if (page == "1601" && visited1602 == true)
        {
            page = "1603";
        }

		if (page == "1701" && visited1703 == true)
        {
            page = "1705";
        }

		if (page == "1112" && visited0705 == false)
        {
            page = "1117";
        }

		if (page == "1801" && visited1803 == true)
        {
            page = "1804";
        }

		if (page == "2301" && visited2303 == true || page == "2301" && visited2304 == true || page == "2301" && visited2308 == true)
        {
            page = "2309";
        }

		if (page == "2405" && visited2407 == true)
        {
            page = "2408";
        }

		if (page == "2403" && visited2403 == true)
        {
            page = "2404";
        }

		if (page == "2401" && visited2409 == true)
        {
            page = "2410";
        }

		if (page == "2501" && visited2501 == true)
        {
            page = "2511";
        }

		// With both visited2505 and visited2506 set, the first check turns 2504 into 2507 and the
		// second no longer matches, so 2505 takes priority over 2506.
		if (page == "2504" && visited2505 == true)
        {
            page = "2507";
        }

		if (page == "2504" && visited2506 == true)
        {
            page = "2512";
        }

		// This redirect applies while the flag is false: 2515 becomes 2201 until 2510 has been
		// visited.
		if (page == "2515" && visited2510 == false)
        {
            page = "2201";
        }

		// At most one of the two 2901 checks applies: 2906 sends the page to 2913, and otherwise
		// 2903 sends it to 2902.
		if (page == "2901" && visited2906 == true)
        {
            page = "2913";
        }

		if (page == "2901" && visited2903 == true && visited2906 == false)
        {
            page = "2902";
        }

		if (page == "3003" && visited2103 == true)
        {
            page = "3010";
        }

		if (page == "3102" && visited2004 == true)
        {
            page = "3103";
        }

		if (page == "3302" && visited3302 == true)
        {
            page = "3308";
        }

		if (page == "3503" && visited2103 == true)
        {
            page = "3504";
        }
        
        // Reads the three answer flags of quizSheetScript; 1902 becomes 1903 only when all three
        // are true.
        if (page == "1902" && quizSheetScript.q1Correct == true && quizSheetScript.q2Correct == true && quizSheetScript.q3Correct == true)
        {
            page = "1903";
        }

		// Resolves 0501 by precedence. visited0506 gives 0507 whatever visited0501 is, visited0501
		// alone gives 0505, and with neither set the page stays 0501.
		if (page == "0501")
        {
            if (visited0501 == true && visited0506 == false)
            {
				page = "0505";
            }
            else if (visited0506 == true)
            {
				page = "0507";
            }
			else 
			{
				page = "0501";
			}
        }

		// Applies only once 0602 has been visited; otherwise 0601 stays as it is. Without 0607 the
		// page becomes 0611. With 0607, the branches reduce to four outcomes. If 1206 or 1207 has
		// been seen, the page is 0612 without 0506 and 0608 with it. If neither has been seen, it
		// is 0613 with 0506 and 0614 without.
		if (page == "0601")
        {
            if (visited0602 == true && visited0607 == false)
            {
				page = "0611";
            }
            else if (visited0602 == true && visited0607 == true)
            {
				if (visited1206 == true && visited0506 == false || visited1207 == true && visited0506 ==false)
				{
					page = "0612";
				}
				else if (visited1206 == true && visited0506 == true || visited1207 == true && visited0506 ==true)
				{
					page = "0608";
				}
				else if (visited1206 == false && visited0506 == true || visited1207 == false && visited0506 ==true)
				{
					page = "0613";
				}
				else 
				{
					page = "0614";
				}
            }
        }

		// 1206 or 1207 sends 0401 to 0408 before visited0401 is even considered, and the 0408
		// check below may then move it to 0409. A revisit to 0401 with visited0407 set becomes
		// 0402 and then 0409 in the same call.
		if (page == "0401")
        {
            if (visited1206 == true || visited1207 == true)
            {
				page = "0408";
            }
            else if (visited0401 == true)
            {
				page = "0402";
            }
        }

		if (page == "0402" && visited0407 == true)
        {
            page = "0409";
        }

		if (page == "0408" && visited0408 == true)
        {
            page = "0409";
        }
		
		if (page == "1201" && visited1201 == true)
        {
            page = "1210";
        }

		if (page == "1210" && visited1207 == true)
        {
            page = "1209";
        }

		if (page == "1210" && visited1206 == true)
        {
            page = "1208";
        }

		if (page == "2101" && visited2101 == true)
        {
            page = "2107";
        }

		if (page == "2107" && visited2108 == true)
        {
            page = "2113";
        }

		if (page == "2801" && visited2801 == true)
        {
            page = "2808";
        }

		if (page == "2808" && visited2906 == true)
        {
            page = "2810";
        }

		// The 2911/2912 test comes first, so once 3001 has become 3008, the visited3001 check
		// below no longer matches.
		if (page == "3001" && visited2911 == true || page == "3001" && visited2912 == true)
        {
            page = "3008";
        }

		if (page == "3001" && visited3001 == true)
        {
            page = "3002";
        }

		// visited3103 is checked before visited3102, so with both set, 3101 becomes 3110.
		if (page == "3101" && visited3103 == true)
        {
            page = "3110";
        }

		if (page == "3101" && visited3102 == true)
        {
            page = "3108";
        }

		if (page == "2904" && visited2906 == true)
        {
            page = "3201";
        }

		// This block always ends on one of three codes. The page stays 2908 with visited2004,
		// otherwise becomes 2909 with visited2308, otherwise becomes 2910. So even a first arrival
		// may not keep 2908, and visited2908 is then not set.
		if (page == "2908")
        {
            if (visited2004 == true)
            {
				page = "2908";
            }
            else if (visited2308 == true)
            {
				page = "2909";
            }
            else
            {
				page = "2910";
            }
        }

		if (page == "2911")
        {
            if (visited2103 == false)
            {
				page = "2911";
            }
			else if (visited2103 == true)
			{
				page = "2912";
			}
        }

		if (page == "3201" && visited3301 == true)
        {
            page = "3205";
        }

		// Runs right after the 3201 check, so 3201 can become 3205 and then 3206 in one call. The
		// redirect happens when either visited2506 or visited2004 is still false.
		if (page == "3205" && visited2506 == false || page == "3205" && visited2004 == false)
        {
            page = "3206";
        }

		if (page == "3303" && visited3303 == true)
        {
            page = "3307";
        }

		if (page == "3307" && visited3305 == true)
        {
            page = "3309";
        }

        // page is a local copy of the argument, so the result goes out through the loadPage field,
        // which checkConditions then passes to the other steps and back into loadText.pageNum.
        loadPage = page;
    }
}
