/*
 * Keeps the game's progress in Unity's PlayerPrefs store and restores it, using a shared set of
 * static flags held on the conditions, items, loadText, loadLocation, soundFX, lockCombo and
 * quizSheetScript classes. saveGame writes each flag as a 0/1 integer, and the current page as a
 * string, under a fixed key name. loadGame reads those same keys back into the statics and then
 * clears the visited flag of the page the player is on. newGame sets the in-memory state back to
 * the first page with most flags false, without touching what is already stored. Adding a flag
 * means adding matching lines in saveGame, loadValues and newGame, plus a resetPage branch if it
 * is a page-visited flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// All members are static, so the methods can be called without an instance of this MonoBehaviour,
/// and every caller shares one copy of the state.
/// </summary>
public class saveLoadGame : MonoBehaviour {
	/// <summary>
	/// A display setting kept alongside the game state. saveGame stores it and loadValues restores
	/// it, but newGame does not reset it, so it carries across new games.
	/// </summary>
	public static bool fullscreenOn;
	/// <summary>
	/// Set from the "Save" key on load. saveGame writes 1 to that key every time, so after any save
	/// this reads true. If no save was ever made, GetInt returns 0 and this reads false.
	/// </summary>
	public static bool save;

	/// <summary>
	/// Restores a saved game into the static fields. The order matters: values are read first, and
	/// then the current page's visited flag is cleared.
	/// </summary>
	public  static void loadGame(){
    	// This must run before resetPage. resetPage needs the loaded pageNum, and if the order
    	// were reversed, loading would copy the saved true back over the flag resetPage had just
    	// cleared.
    	loadValues();
    
		resetPage();
	}

	/// <summary>
	/// Clears only the visited flag of the page named by loadText.pageNum, leaving all other
	/// visited flags as they were saved. At most one branch can match, so the order of the else-if
	/// chain does not change the result.
	/// </summary>
	public static void resetPage(){
			// if loadText.pageNum is 0101, set the condition that the player has visited this page back to false
    if(loadText.pageNum != "END."){
		// int.Parse drops leading zeros, so the stored four-character page ids compare as plain
		// integers. For example, "0101" parses to 101 and reaches the first branch, and "0401"
		// parses to 401 and clears visited0401.
		if(int.Parse(loadText.pageNum) == 101){
			conditions.visited0101 = false;
		}
        // likewise for all the other pages
		else if(int.Parse(loadText.pageNum) == 401){
			conditions.visited0401 = false;
		}
		else if(int.Parse(loadText.pageNum) == 407){
			conditions.visited0407 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 406){
			conditions.visited0406 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 408){
			conditions.visited0408 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 501){
			conditions.visited0501 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 602){
			conditions.visited0602 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 506){
			conditions.visited0506 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 601){
			conditions.visited0601 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 607){
			conditions.visited0607 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 608){
			conditions.visited0608 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 611){
			conditions.visited0611 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 612){
			conditions.visited0612 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 613){
			conditions.visited0613 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 1206){
			conditions.visited1206 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 705){
			conditions.visited0705 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 801){
			conditions.visited0801 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 902){
			conditions.visited0902 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 1001){
			conditions.visited1001 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 1103){
			conditions.visited1103 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 1201){
			conditions.visited1201 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 1207){
			conditions.visited1207 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 1301){
			conditions.visited1301 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 102){
			conditions.visited0102 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 104){
			conditions.visited0104 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 202){
			conditions.visited0202 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 205){
			conditions.visited0205 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 403){
			conditions.visited0403 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 804){
			conditions.visited0804 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 504){
			conditions.visited0504 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 508){
			conditions.visited0508 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 1404){
			conditions.visited1404 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 1903){
			conditions.visited1903 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 2004){
			conditions.visited2004 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 2005){
			conditions.visited2005 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 1602){
			conditions.visited1602 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 1703){
			conditions.visited1703 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 1803){
			conditions.visited1803 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 3001){
			conditions.visited3001 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 2903){
			conditions.visited2903 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 2403){
			conditions.visited2403 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 2108){
			conditions.visited2108 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 2308){
			conditions.visited2308 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 3305){
			conditions.visited3305 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 2604){
			conditions.visited2604 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 2506){
			conditions.visited2506 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 3403){
			conditions.visited3403 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 2104){
			conditions.visited2104 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 2105){
			conditions.visited2105 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 1501){
			conditions.visited1501 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 1109){
			conditions.visited1109 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 2101){
			conditions.visited2101 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 2303){
			conditions.visited2303 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 2407){
			conditions.visited2407 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 2409){
			conditions.visited2409 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 2501){
			conditions.visited2501 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 2510){
			conditions.visited2510 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 2801){
			conditions.visited2801 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 2808){
			conditions.visited2808 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 2908){
			conditions.visited2908 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 2911){
			conditions.visited2911 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 2103){
			conditions.visited2103 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 3102){
			conditions.visited3102 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 3103){
			conditions.visited3103 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 3301){
			conditions.visited3301 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 3302){
			conditions.visited3302 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 3303){
			conditions.visited3303 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 2304){
			conditions.visited2304 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 2912){
			conditions.visited2912 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 2906){
			conditions.visited2906 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 1104){
			conditions.visited1104 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 2505){
			conditions.visited2505 = false;
    	}
		else if(int.Parse(loadText.pageNum) == 3003){
			conditions.visited3003 = false;
		}	
	    else if(int.Parse(loadText.pageNum) == 1509){
			// This is the last branch. A page that has no branch, such as the start page "0001"
			// (parsed to 1), matches nothing, so no flag changes.
			conditions.visited1509 = false;
    	}
    }
	}

	/// <summary>
	/// Reads every saved key back into the statics. An int key that was never written gives
	/// GetInt's default of 0, so a fresh install loads every flag as false rather than failing.
	/// </summary>
	static void loadValues(){
		// Only a stored value of exactly 1 gives true. A missing key or any other integer gives
		// false.
		fullscreenOn = PlayerPrefs.GetInt("fullscreenOn") == 1;
		// The key name here is "Save" with a capital S, and it must match the key that saveGame
		// writes exactly.
		save = PlayerPrefs.GetInt("Save") == 1;
		// load where the player is
		loadText.pageNum = PlayerPrefs.GetString("pageNum", loadText.pageNum);
		
		// load which pages the player has visited
		conditions.visited0101 = PlayerPrefs.GetInt("visited0101") == 1;
		// Each key is "visited" followed by the four-digit page id, and it matches the key name
		// saveGame writes. A mismatch in one spelling would silently load that flag as false.
		conditions.visited0401 = PlayerPrefs.GetInt("visited0401") == 1;
		conditions.visited0407 = PlayerPrefs.GetInt("visited0407") == 1;
		conditions.visited0406 = PlayerPrefs.GetInt("visited0406") == 1;
		conditions.visited0408 = PlayerPrefs.GetInt("visited0408") == 1;
		conditions.visited0501 = PlayerPrefs.GetInt("visited0501") == 1;
		conditions.visited0602 = PlayerPrefs.GetInt("visited0602") == 1;
		conditions.visited0506 = PlayerPrefs.GetInt("visited0506") == 1;
		conditions.visited0601 = PlayerPrefs.GetInt("visited0601") == 1;
		conditions.visited0607 = PlayerPrefs.GetInt("visited0607") == 1;
		conditions.visited0608 = PlayerPrefs.GetInt("visited0608") == 1;
		conditions.visited0611 = PlayerPrefs.GetInt("visited0611") == 1;
		conditions.visited0612 = PlayerPrefs.GetInt("visited0612") == 1;
		conditions.visited0613 = PlayerPrefs.GetInt("visited0613") == 1;
		conditions.visited1206 = PlayerPrefs.GetInt("visited1206") == 1;
		conditions.visited0705 = PlayerPrefs.GetInt("visited0705") == 1;
		conditions.visited0801 = PlayerPrefs.GetInt("visited0801") == 1;
		conditions.visited0902 = PlayerPrefs.GetInt("visited0902") == 1;
		conditions.visited1001 = PlayerPrefs.GetInt("visited1001") == 1;
		conditions.visited1103 = PlayerPrefs.GetInt("visited1103") == 1;
		conditions.visited1201 = PlayerPrefs.GetInt("visited1201") == 1;
		conditions.visited1207 = PlayerPrefs.GetInt("visited1207") == 1;
		conditions.visited1301 = PlayerPrefs.GetInt("visited1301") == 1;
		conditions.visited0102 = PlayerPrefs.GetInt("visited0102") == 1;
		conditions.visited0104 = PlayerPrefs.GetInt("visited0104") == 1;
		conditions.visited0202 = PlayerPrefs.GetInt("visited0202") == 1;
		conditions.visited0205 = PlayerPrefs.GetInt("visited0205") == 1;
		conditions.visited0403 = PlayerPrefs.GetInt("visited0403") == 1;
		conditions.visited0804 = PlayerPrefs.GetInt("visited0804") == 1;
		conditions.visited0504 = PlayerPrefs.GetInt("visited0504") == 1;
		conditions.visited0508 = PlayerPrefs.GetInt("visited0508") == 1;
		conditions.visited1404 = PlayerPrefs.GetInt("visited1404") == 1;
		conditions.visited1903 = PlayerPrefs.GetInt("visited1903") == 1;
		conditions.visited2004 = PlayerPrefs.GetInt("visited2004") == 1;
		conditions.visited2005 = PlayerPrefs.GetInt("visited2005") == 1;
		conditions.visited1602 = PlayerPrefs.GetInt("visited1602") == 1;
		conditions.visited1703 = PlayerPrefs.GetInt("visited1703") == 1;
		conditions.visited1803 = PlayerPrefs.GetInt("visited1803") == 1;
		conditions.visited3001 = PlayerPrefs.GetInt("visited3001") == 1;
		conditions.visited2903 = PlayerPrefs.GetInt("visited2903") == 1;
		conditions.visited2403 = PlayerPrefs.GetInt("visited2403") == 1;
		conditions.visited2108 = PlayerPrefs.GetInt("visited2108") == 1;
		conditions.visited2308 = PlayerPrefs.GetInt("visited2308") == 1;
		conditions.visited3305 = PlayerPrefs.GetInt("visited3305") == 1;
		conditions.visited2604 = PlayerPrefs.GetInt("visited2604") == 1;
		conditions.visited2506 = PlayerPrefs.GetInt("visited2506") == 1;
		conditions.visited3403 = PlayerPrefs.GetInt("visited3403") == 1;
		conditions.visited2104 = PlayerPrefs.GetInt("visited2104") == 1;
		conditions.visited2105 = PlayerPrefs.GetInt("visited2105") == 1;
		conditions.visited1501 = PlayerPrefs.GetInt("visited1501") == 1;
		conditions.visited1109 = PlayerPrefs.GetInt("visited1109") == 1;
		conditions.visited2101 = PlayerPrefs.GetInt("visited2101") == 1;
		conditions.visited2303 = PlayerPrefs.GetInt("visited2303") == 1;
		conditions.visited2407 = PlayerPrefs.GetInt("visited2407") == 1;
		conditions.visited2409 = PlayerPrefs.GetInt("visited2409") == 1;
		conditions.visited2501 = PlayerPrefs.GetInt("visited2501") == 1;
		conditions.visited2510 = PlayerPrefs.GetInt("visited2510") == 1;
		conditions.visited2801 = PlayerPrefs.GetInt("visited2801") == 1;
		conditions.visited2808 = PlayerPrefs.GetInt("visited2808") == 1;
		conditions.visited2908 = PlayerPrefs.GetInt("visited2908") == 1;
		conditions.visited2911 = PlayerPrefs.GetInt("visited2911") == 1;
		conditions.visited2103 = PlayerPrefs.GetInt("visited2103") == 1;
		conditions.visited3102 = PlayerPrefs.GetInt("visited3102") == 1;
		conditions.visited3103 = PlayerPrefs.GetInt("visited3103") == 1;
		conditions.visited3301 = PlayerPrefs.GetInt("visited3301") == 1;
		conditions.visited3302 = PlayerPrefs.GetInt("visited3302") == 1;
		conditions.visited3303 = PlayerPrefs.GetInt("visited3303") == 1;
		conditions.visited2304 = PlayerPrefs.GetInt("visited2304") == 1;
		conditions.visited2912 = PlayerPrefs.GetInt("visited2912") == 1;
		conditions.visited2906 = PlayerPrefs.GetInt("visited2906") == 1;
		conditions.visited1104 = PlayerPrefs.GetInt("visited1104") == 1;
		conditions.visited2505 = PlayerPrefs.GetInt("visited2505") == 1;
		conditions.visited3003 = PlayerPrefs.GetInt("visited3003") == 1;
		conditions.visited1509 = PlayerPrefs.GetInt("visited1509") == 1;
		
		// These four flags are read and written like the others, but newGame never clears them.
		conditions.c1Enabled = PlayerPrefs.GetInt("c1Enabled") == 1;
		conditions.c2Enabled = PlayerPrefs.GetInt("c2Enabled") == 1;
		conditions.c3Enabled = PlayerPrefs.GetInt("c3Enabled") == 1;
		conditions.c4Enabled = PlayerPrefs.GetInt("c4Enabled") == 1;

		// These flags record whether each item is held. The *Used flags below are a separate set
		// on the items class, and the two sets are stored under different keys, for example
		// "drinks" and "drinksUsed".
		conditions.fiftyRoubles = PlayerPrefs.GetInt("fiftyRoubles") == 1;
		conditions.drinks = PlayerPrefs.GetInt("drinks") == 1;
		conditions.quizTips = PlayerPrefs.GetInt("quizTips") == 1;
		conditions.medugalPastilles = PlayerPrefs.GetInt("medugalPastilles") == 1;
		conditions.darts = PlayerPrefs.GetInt("darts") == 1;
    	conditions.permissionNote = PlayerPrefs.GetInt("permissionNote") == 1;
    	conditions.clothes = PlayerPrefs.GetInt("clothes") == 1;
    	conditions.shopKey = PlayerPrefs.GetInt("shopKey") == 1;
    	conditions.tiriaea = PlayerPrefs.GetInt("tiriaea") == 1;
   	 	conditions.quizSheet = PlayerPrefs.GetInt("quizSheet") == 1;
    	conditions.moonPoem = PlayerPrefs.GetInt("moonPoem") == 1;
    	conditions.pharmacyAnswers = PlayerPrefs.GetInt("pharmacyAnswers") == 1;
    	conditions.financeAnswers = PlayerPrefs.GetInt("financeAnswers") == 1;
    	conditions.securityAnswers = PlayerPrefs.GetInt("securityAnswers") == 1;
    	conditions.gateKey = PlayerPrefs.GetInt("gateKey") == 1;
   	 	conditions.smallKey = PlayerPrefs.GetInt("smallKey") == 1;
    	conditions.memoryStick = PlayerPrefs.GetInt("memoryStick") == 1;
    	conditions.armyKnife = PlayerPrefs.GetInt("armyKnife") == 1;
    	conditions.radio = PlayerPrefs.GetInt("radio") == 1;
    	conditions.daisyDiary = PlayerPrefs.GetInt("daisyDiary") == 1;
    	conditions.medugalVial = PlayerPrefs.GetInt("medugalVial") == 1;

		// The used-state flags cover a shorter list than the held flags above. pharmacyAnswers,
		// financeAnswers and securityAnswers have no *Used counterpart in any of the three
		// methods.
		items.fiftyRoublesUsed = PlayerPrefs.GetInt("fiftyRoublesUsed") == 1;
		items.drinksUsed = PlayerPrefs.GetInt("drinksUsed") == 1;
		items.quizTipsUsed = PlayerPrefs.GetInt("quizTipsUsed") == 1;
		items.medugalPastillesUsed = PlayerPrefs.GetInt("medugalPastillesUsed") == 1;
		items.dartsUsed = PlayerPrefs.GetInt("dartsUsed") == 1;
    	items.permissionNoteUsed = PlayerPrefs.GetInt("permissionNoteUsed") == 1;
    	items.clothesUsed = PlayerPrefs.GetInt("clothesUsed") == 1;
    	items.shopKeyUsed = PlayerPrefs.GetInt("shopKeyUsed") == 1;
    	items.tiriaeaUsed = PlayerPrefs.GetInt("tiriaeaUsed") == 1;
   	 	items.quizSheetUsed = PlayerPrefs.GetInt("quizSheetUsed") == 1;
    	items.moonPoemUsed = PlayerPrefs.GetInt("moonPoemUsed") == 1;
    	items.gateKeyUsed = PlayerPrefs.GetInt("gateKeyUsed") == 1;
   	 	items.smallKeyUsed = PlayerPrefs.GetInt("smallKeyUsed") == 1;
    	items.memoryStickUsed = PlayerPrefs.GetInt("memoryStickUsed") == 1;
    	items.armyKnifeUsed = PlayerPrefs.GetInt("armyKnifeUsed") == 1;
    	items.radioUsed = PlayerPrefs.GetInt("radioUsed") == 1;
    	items.daisyDiaryUsed = PlayerPrefs.GetInt("daisyDiaryUsed") == 1;
    	items.medugalVialUsed = PlayerPrefs.GetInt("medugalVialUsed") == 1;


		// Flags owned by other scripts are saved and loaded here as well, so this method is the
		// single place that restores them.
		loadLocation.lightsOn = PlayerPrefs.GetInt("lightsOn") == 1;
		soundFX.daisyDiaryGot = PlayerPrefs.GetInt("daisyDiaryGot") == 1;
		soundFX.moonPoemGot = PlayerPrefs.GetInt("moonPoemGot") == 1;
		loadLocation.restoreSoundJustDied = PlayerPrefs.GetInt("restoreSoundJustDied") == 1;
		lockCombo.cabinetLockGuessed = PlayerPrefs.GetInt("cabinetLockGuessed") == 1;
		// The three quiz answers are stored as separate keys, one per question.
		quizSheetScript.q1Correct = PlayerPrefs.GetInt("q1Correct") == 1;
    	quizSheetScript.q2Correct = PlayerPrefs.GetInt("q2Correct") == 1;
    	quizSheetScript.q3Correct = PlayerPrefs.GetInt("q3Correct") == 1;
		// The current value is passed as the fallback, so if no image name was saved, whatever is
		// already in memory is kept. pageNum above is loaded the same way.
		loadLocation.carImageToLoad = PlayerPrefs.GetString("carImageToLoad", loadLocation.carImageToLoad);

	}

	/// <summary>
	/// Writes the current in-memory state into PlayerPrefs under the same key names that loadValues
	/// reads. Any key already stored is overwritten with the new value.
	/// </summary>
	public static void saveGame(){
		
				// Convert.ToInt32 turns true into 1 and false into 0. Those are the only two
				// values, and loadValues compares against 1.
				PlayerPrefs.SetInt("fullscreenOn", System.Convert.ToInt32(fullscreenOn));
				
				// A constant 1 marks that a save exists. It does not reflect the value of the
				// static save field.
				PlayerPrefs.SetInt("Save", 1);
				// The page id is stored as a string, so leading zeros such as the one in "0101"
				// survive the round trip. resetPage later parses this string.
				PlayerPrefs.SetString("pageNum", loadText.pageNum);
    			// The visited keys and their order match the loadValues block. Key order does not
    			// affect storage; only the spelling of each key does.
    			PlayerPrefs.SetInt("visited0101", System.Convert.ToInt32(conditions.visited0101));
				PlayerPrefs.SetInt("visited0401", System.Convert.ToInt32(conditions.visited0401));
				PlayerPrefs.SetInt("visited0407", System.Convert.ToInt32(conditions.visited0407));
				PlayerPrefs.SetInt("visited0406", System.Convert.ToInt32(conditions.visited0406));
				PlayerPrefs.SetInt("visited0408", System.Convert.ToInt32(conditions.visited0408));
				PlayerPrefs.SetInt("visited0501", System.Convert.ToInt32(conditions.visited0501));
				PlayerPrefs.SetInt("visited0602", System.Convert.ToInt32(conditions.visited0602));
				PlayerPrefs.SetInt("visited0506", System.Convert.ToInt32(conditions.visited0506));
				PlayerPrefs.SetInt("visited0601", System.Convert.ToInt32(conditions.visited0601));
				PlayerPrefs.SetInt("visited0607", System.Convert.ToInt32(conditions.visited0607));
				PlayerPrefs.SetInt("visited0608", System.Convert.ToInt32(conditions.visited0608));
				PlayerPrefs.SetInt("visited0611", System.Convert.ToInt32(conditions.visited0611));
				PlayerPrefs.SetInt("visited0612", System.Convert.ToInt32(conditions.visited0612));
				PlayerPrefs.SetInt("visited0613", System.Convert.ToInt32(conditions.visited0613));
				PlayerPrefs.SetInt("visited1206", System.Convert.ToInt32(conditions.visited1206));
				PlayerPrefs.SetInt("visited0705", System.Convert.ToInt32(conditions.visited0705));
				PlayerPrefs.SetInt("visited0801", System.Convert.ToInt32(conditions.visited0801));
				PlayerPrefs.SetInt("visited0902", System.Convert.ToInt32(conditions.visited0902));
				PlayerPrefs.SetInt("visited1001", System.Convert.ToInt32(conditions.visited1001));
				PlayerPrefs.SetInt("visited1103", System.Convert.ToInt32(conditions.visited1103));
				PlayerPrefs.SetInt("visited1201", System.Convert.ToInt32(conditions.visited1201));
				PlayerPrefs.SetInt("visited1207", System.Convert.ToInt32(conditions.visited1207));
				PlayerPrefs.SetInt("visited1301", System.Convert.ToInt32(conditions.visited1301));
				PlayerPrefs.SetInt("visited0102", System.Convert.ToInt32(conditions.visited0102));
				PlayerPrefs.SetInt("visited0104", System.Convert.ToInt32(conditions.visited0104));
				PlayerPrefs.SetInt("visited0202", System.Convert.ToInt32(conditions.visited0202));
				PlayerPrefs.SetInt("visited0205", System.Convert.ToInt32(conditions.visited0205));
				PlayerPrefs.SetInt("visited0403", System.Convert.ToInt32(conditions.visited0403));
				PlayerPrefs.SetInt("visited0804", System.Convert.ToInt32(conditions.visited0804));
				PlayerPrefs.SetInt("visited0504", System.Convert.ToInt32(conditions.visited0504));
				PlayerPrefs.SetInt("visited0508", System.Convert.ToInt32(conditions.visited0508));
				PlayerPrefs.SetInt("visited1404", System.Convert.ToInt32(conditions.visited1404));
				PlayerPrefs.SetInt("visited1903", System.Convert.ToInt32(conditions.visited1903));
				PlayerPrefs.SetInt("visited2004", System.Convert.ToInt32(conditions.visited2004));
				PlayerPrefs.SetInt("visited2005", System.Convert.ToInt32(conditions.visited2005));
				PlayerPrefs.SetInt("visited1602", System.Convert.ToInt32(conditions.visited1602));
				PlayerPrefs.SetInt("visited1703", System.Convert.ToInt32(conditions.visited1703));
				PlayerPrefs.SetInt("visited1803", System.Convert.ToInt32(conditions.visited1803));
				PlayerPrefs.SetInt("visited3001", System.Convert.ToInt32(conditions.visited3001));
				PlayerPrefs.SetInt("visited2903", System.Convert.ToInt32(conditions.visited2903));
				PlayerPrefs.SetInt("visited2403", System.Convert.ToInt32(conditions.visited2403));
				PlayerPrefs.SetInt("visited2108", System.Convert.ToInt32(conditions.visited2108));
				PlayerPrefs.SetInt("visited2308", System.Convert.ToInt32(conditions.visited2308));
				PlayerPrefs.SetInt("visited3305", System.Convert.ToInt32(conditions.visited3305));
				PlayerPrefs.SetInt("visited2604", System.Convert.ToInt32(conditions.visited2604));
				PlayerPrefs.SetInt("visited2506", System.Convert.ToInt32(conditions.visited2506));
				PlayerPrefs.SetInt("visited3403", System.Convert.ToInt32(conditions.visited3403));
				PlayerPrefs.SetInt("visited2104", System.Convert.ToInt32(conditions.visited2104));
				PlayerPrefs.SetInt("visited2105", System.Convert.ToInt32(conditions.visited2105));
				PlayerPrefs.SetInt("visited1501", System.Convert.ToInt32(conditions.visited1501));
				PlayerPrefs.SetInt("visited1109", System.Convert.ToInt32(conditions.visited1109));
				PlayerPrefs.SetInt("visited2101", System.Convert.ToInt32(conditions.visited2101));
				PlayerPrefs.SetInt("visited2303", System.Convert.ToInt32(conditions.visited2303));
				PlayerPrefs.SetInt("visited2407", System.Convert.ToInt32(conditions.visited2407));
				PlayerPrefs.SetInt("visited2409", System.Convert.ToInt32(conditions.visited2409));
				PlayerPrefs.SetInt("visited2501", System.Convert.ToInt32(conditions.visited2501));
				PlayerPrefs.SetInt("visited2510", System.Convert.ToInt32(conditions.visited2510));
				PlayerPrefs.SetInt("visited2801", System.Convert.ToInt32(conditions.visited2801));
				PlayerPrefs.SetInt("visited2808", System.Convert.ToInt32(conditions.visited2808));
				PlayerPrefs.SetInt("visited2908", System.Convert.ToInt32(conditions.visited2908));
				PlayerPrefs.SetInt("visited2911", System.Convert.ToInt32(conditions.visited2911));
				PlayerPrefs.SetInt("visited2103", System.Convert.ToInt32(conditions.visited2103));
				PlayerPrefs.SetInt("visited3102", System.Convert.ToInt32(conditions.visited3102));
				PlayerPrefs.SetInt("visited3103", System.Convert.ToInt32(conditions.visited3103));
				PlayerPrefs.SetInt("visited3301", System.Convert.ToInt32(conditions.visited3301));
				PlayerPrefs.SetInt("visited3302", System.Convert.ToInt32(conditions.visited3302));
				PlayerPrefs.SetInt("visited3303", System.Convert.ToInt32(conditions.visited3303));
				PlayerPrefs.SetInt("visited2304", System.Convert.ToInt32(conditions.visited2304));
				PlayerPrefs.SetInt("visited2912", System.Convert.ToInt32(conditions.visited2912));
				PlayerPrefs.SetInt("visited2906", System.Convert.ToInt32(conditions.visited2906));
				PlayerPrefs.SetInt("visited1104", System.Convert.ToInt32(conditions.visited1104));
				PlayerPrefs.SetInt("visited2505", System.Convert.ToInt32(conditions.visited2505));
				PlayerPrefs.SetInt("visited3003", System.Convert.ToInt32(conditions.visited3003));
				PlayerPrefs.SetInt("visited1509", System.Convert.ToInt32(conditions.visited1509));
				
				// newGame does not reset these four, so in memory they keep their current values
				// into a new game, and the next save writes them out again.
				PlayerPrefs.SetInt("c1Enabled", System.Convert.ToInt32(conditions.c1Enabled));
				PlayerPrefs.SetInt("c2Enabled", System.Convert.ToInt32(conditions.c2Enabled));
				PlayerPrefs.SetInt("c3Enabled", System.Convert.ToInt32(conditions.c3Enabled));
				PlayerPrefs.SetInt("c4Enabled", System.Convert.ToInt32(conditions.c4Enabled));

    	        // These are the held-item flags, stored under the bare item name.
    	        PlayerPrefs.SetInt("fiftyRoubles", System.Convert.ToInt32(conditions.fiftyRoubles));
    	        PlayerPrefs.SetInt("drinks", System.Convert.ToInt32(conditions.drinks));
    	        PlayerPrefs.SetInt("quizTips", System.Convert.ToInt32(conditions.quizTips));
    	        PlayerPrefs.SetInt("medugalPastilles", System.Convert.ToInt32(conditions.medugalPastilles));
    	        PlayerPrefs.SetInt("darts", System.Convert.ToInt32(conditions.darts));
    	        PlayerPrefs.SetInt("permissionNote", System.Convert.ToInt32(conditions.permissionNote));
    	        PlayerPrefs.SetInt("clothes", System.Convert.ToInt32(conditions.clothes));
    	        PlayerPrefs.SetInt("shopKey", System.Convert.ToInt32(conditions.shopKey));
    	        PlayerPrefs.SetInt("tiriaea", System.Convert.ToInt32(conditions.tiriaea));
    	        PlayerPrefs.SetInt("quizSheet", System.Convert.ToInt32(conditions.quizSheet));
    	        PlayerPrefs.SetInt("moonPoem", System.Convert.ToInt32(conditions.moonPoem));
    	        PlayerPrefs.SetInt("pharmacyAnswers", System.Convert.ToInt32(conditions.pharmacyAnswers));
    	        PlayerPrefs.SetInt("financeAnswers", System.Convert.ToInt32(conditions.financeAnswers));
    	        PlayerPrefs.SetInt("securityAnswers", System.Convert.ToInt32(conditions.securityAnswers));
    	        PlayerPrefs.SetInt("gateKey", System.Convert.ToInt32(conditions.gateKey));
    	        PlayerPrefs.SetInt("smallKey", System.Convert.ToInt32(conditions.smallKey));
    	        PlayerPrefs.SetInt("memoryStick", System.Convert.ToInt32(conditions.memoryStick));
    	        PlayerPrefs.SetInt("armyKnife", System.Convert.ToInt32(conditions.armyKnife));
    	        PlayerPrefs.SetInt("radio", System.Convert.ToInt32(conditions.radio));
    	        PlayerPrefs.SetInt("daisyDiary", System.Convert.ToInt32(conditions.daisyDiary));
    	        PlayerPrefs.SetInt("medugalVial", System.Convert.ToInt32(conditions.medugalVial));

				// These are the used-item flags, stored under the item name with "Used" appended.
				PlayerPrefs.SetInt("fiftyRoublesUsed", System.Convert.ToInt32(items.fiftyRoublesUsed));
    	        PlayerPrefs.SetInt("drinksUsed", System.Convert.ToInt32(items.drinksUsed));
				PlayerPrefs.SetInt("quizTipsUsed", System.Convert.ToInt32(items.quizTipsUsed));
				PlayerPrefs.SetInt("medugalPastillesUsed", System.Convert.ToInt32(items.medugalPastillesUsed));
				PlayerPrefs.SetInt("dartsUsed", System.Convert.ToInt32(items.dartsUsed));
    	        PlayerPrefs.SetInt("permissionNoteUsed", System.Convert.ToInt32(items.permissionNoteUsed));
    	        PlayerPrefs.SetInt("clothesUsed", System.Convert.ToInt32(items.clothesUsed));
    	        PlayerPrefs.SetInt("shopKeyUsed", System.Convert.ToInt32(items.shopKeyUsed));
    	        PlayerPrefs.SetInt("tiriaeaUsed", System.Convert.ToInt32(items.tiriaeaUsed));
    	        PlayerPrefs.SetInt("quizSheetUsed", System.Convert.ToInt32(items.quizSheetUsed));
    	        PlayerPrefs.SetInt("moonPoemUsed", System.Convert.ToInt32(items.moonPoemUsed));
    	        PlayerPrefs.SetInt("gateKeyUsed", System.Convert.ToInt32(items.gateKeyUsed));
    	        PlayerPrefs.SetInt("smallKeyUsed", System.Convert.ToInt32(items.smallKeyUsed));
    	        PlayerPrefs.SetInt("memoryStickUsed", System.Convert.ToInt32(items.memoryStickUsed));
    	        PlayerPrefs.SetInt("armyKnifeUsed", System.Convert.ToInt32(items.armyKnifeUsed));
    	        PlayerPrefs.SetInt("radioUsed", System.Convert.ToInt32(items.radioUsed));
    	        PlayerPrefs.SetInt("daisyDiaryUsed", System.Convert.ToInt32(items.daisyDiaryUsed));
    	        PlayerPrefs.SetInt("medugalVialUsed", System.Convert.ToInt32(items.medugalVialUsed));


				// These flags belong to other scripts and are saved here so that loadValues can
				// restore them under the same keys.
				PlayerPrefs.SetInt("lightsOn", System.Convert.ToInt32(loadLocation.lightsOn));
				PlayerPrefs.SetInt("daisyDiaryGot", System.Convert.ToInt32(soundFX.daisyDiaryGot));
				PlayerPrefs.SetInt("moonPoemGot", System.Convert.ToInt32(soundFX.moonPoemGot));
				PlayerPrefs.SetInt("restoreSoundJustDied", System.Convert.ToInt32(loadLocation.restoreSoundJustDied));
				PlayerPrefs.SetInt("cabinetLockGuessed", System.Convert.ToInt32(lockCombo.cabinetLockGuessed));
				PlayerPrefs.SetInt("q1Correct", System.Convert.ToInt32(quizSheetScript.q1Correct));
    	        PlayerPrefs.SetInt("q2Correct", System.Convert.ToInt32(quizSheetScript.q2Correct));
    	        PlayerPrefs.SetInt("q3Correct", System.Convert.ToInt32(quizSheetScript.q3Correct));
				// This is stored as a string, and newGame sets it to an empty string. After a new
				// game followed by a save, the stored value is that empty string, which loadValues
				// then reads back as is.
				PlayerPrefs.SetString("carImageToLoad", loadLocation.carImageToLoad);
	}

	/// <summary>
	/// Resets the in-memory state for a fresh start. It writes nothing to PlayerPrefs, so an
	/// earlier save stays stored until saveGame overwrites it. fullscreenOn, save and the c1Enabled
	/// to c4Enabled flags are left unchanged.
	/// </summary>
	public static void newGame(){
		// "0001" parses to 1, which has no branch in resetPage, so loading a game saved on this
		// page clears no visited flag.
		loadText.pageNum = "0001"; // set it back to the first page
		
				conditions.visited0101 = false; // set the visited pages to false
				conditions.visited0401 = false;
				conditions.visited0407 = false;
				conditions.visited0406 = false;
				conditions.visited0408 = false;
				conditions.visited0501 = false;
				conditions.visited0602 = false;
				conditions.visited0506 = false;
				conditions.visited0601 = false;
				conditions.visited0607 = false;
				conditions.visited0608 = false;
				conditions.visited0611 = false;
				conditions.visited0612 = false;
				conditions.visited0613 = false;
				conditions.visited1206 = false;
				conditions.visited0705 = false;
				conditions.visited0801 = false;
				conditions.visited0902 = false;
				conditions.visited1001 = false;
				conditions.visited1103 = false;
				conditions.visited1201 = false;
				conditions.visited1207 = false;
				conditions.visited1301 = false;
				conditions.visited0102 = false;
				conditions.visited0104 = false;
				conditions.visited0202 = false;
				conditions.visited0205 = false;
				conditions.visited0403 = false;
				conditions.visited0804 = false;
				conditions.visited0504 = false;
				conditions.visited0508 = false;
				conditions.visited1404 = false;
				conditions.visited1903 = false;
				conditions.visited2004 = false;
				conditions.visited2005 = false;
				conditions.visited1602 = false;
				conditions.visited1703 = false;
				conditions.visited1803 = false;
				conditions.visited3001 = false;
				conditions.visited2903 = false;
				conditions.visited2403 = false;
				conditions.visited2108 = false;
				conditions.visited2308 = false;
				conditions.visited3305 = false;
				conditions.visited2604 = false;
				conditions.visited2506 = false;
				conditions.visited3403 = false;
				conditions.visited2104 = false;
				conditions.visited2105 = false;
				conditions.visited1501 = false;
				conditions.visited1109 = false;
				conditions.visited2101 = false;
				conditions.visited2303 = false;
				conditions.visited2407 = false;
				conditions.visited2409 = false;
				conditions.visited2501 = false;
				conditions.visited2510 = false;
				conditions.visited2801 = false;
				conditions.visited2808 = false;
				conditions.visited2908 = false;
				conditions.visited2911 = false;
				conditions.visited2103 = false;
				conditions.visited3102 = false;
				conditions.visited3103 = false;
				conditions.visited3301 = false;
				conditions.visited3302 = false;
				conditions.visited3303 = false;
				conditions.visited2304 = false;
				conditions.visited2912 = false;
				conditions.visited2906 = false;
				conditions.visited1104 = false;
				conditions.visited2505 = false;
				conditions.visited3003 = false;
				conditions.visited1509 = false;

    	        // Held-item flags are cleared so that no item is carried into the new game.
    	        conditions.fiftyRoubles = false;
    	        conditions.drinks = false;
    	        conditions.quizTips = false;
    	        conditions.medugalPastilles = false;
    	        conditions.darts = false;
    	        conditions.permissionNote = false;
    	        conditions.clothes = false;
    	        conditions.shopKey = false;
    	        conditions.tiriaea = false;
    	        conditions.quizSheet = false;
    	        conditions.moonPoem = false;
    	        conditions.pharmacyAnswers = false;
    	        conditions.financeAnswers = false;
    	        conditions.securityAnswers = false;
    	        conditions.gateKey = false;
    	        conditions.smallKey = false;
    	        conditions.memoryStick = false;
    	        conditions.armyKnife = false;
    	        conditions.radio = false;
    	        conditions.daisyDiary = false;
    	        conditions.medugalVial = false;

				// Used-item flags are cleared as well, so an item picked up again in the new game
				// starts out unused.
				items.fiftyRoublesUsed = false;
    	        items.drinksUsed = false;
    	        items.quizTipsUsed = false;
    	        items.medugalPastillesUsed = false;
    	        items.dartsUsed = false;
    	        items.permissionNoteUsed = false;
    	        items.clothesUsed = false;
    	        items.shopKeyUsed = false;
    	        items.tiriaeaUsed = false;
    	        items.quizSheetUsed = false;
    	        items.moonPoemUsed = false;
    	        items.gateKeyUsed = false;
    	        items.smallKeyUsed = false;
    	        items.memoryStickUsed = false;
    	        items.armyKnifeUsed = false;
    	        items.radioUsed = false;
    	        items.daisyDiaryUsed = false;
    	        items.medugalVialUsed = false;


				// These flags are reset along with the daisyDiary and moonPoem item flags, so the diary
				// and the poem can be collected again in a new game.
				soundFX.daisyDiaryGot = false;
				soundFX.moonPoemGot = false;
				// The remaining flags owned by other scripts are reset here too, so no state from
				// the previous run leaks into the new one.
				loadLocation.lightsOn = false;
				loadLocation.restoreSoundJustDied = false;
				lockCombo.cabinetLockGuessed = false;
				quizSheetScript.q1Correct = false;
    	        quizSheetScript.q2Correct = false;
    	        quizSheetScript.q3Correct = false;
				// An empty string replaces the stored image name in memory. loadValues uses the
				// in-memory value as its fallback, so it passes through a load only when no
				// carImageToLoad key has been saved.
				loadLocation.carImageToLoad = ""; // delete the image to load
	}
}
