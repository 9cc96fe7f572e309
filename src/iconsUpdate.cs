/*
 * Highlights which held items can be used on the current story page. changeIcons reads the shared
 * page code from loadText.pageNum and hides every flash overlay. pagesItemsGetUsedOn then turns an
 * overlay back on for each item that is held (its conditions flag), not yet used (its items flag)
 * and listed for that page. Nothing here runs on its own, so changeIcons has to be called whenever
 * the page or the item state changes.
 */
using UnityEngine;

public class iconsUpdate : MonoBehaviour {

	public GameObject fiftyRoublesFlash, drinksFlash, quizTipsFlash, medugalPastillesFlash, dartsFlash, permissionNoteFlash, clothesFlash, shopKeyFlash, tiriaeaFlash,  
		smallKeyFlash, moonPoemFlash, armyKnifeFlash, radioFlash, daisyDiaryFlash, gateKeyFlash, memoryStickFlash, medugalVialFlash;
	string page;

	public void changeIcons() {
		page = loadText.pageNum;
		// Everything is cleared first so that an overlay lit on the previous page never stays on;
		// the checks below only ever switch overlays on.
		fiftyRoublesFlash.SetActive(false);
		quizTipsFlash.SetActive(false);
		drinksFlash.SetActive(false);
		quizTipsFlash.SetActive(false);
		medugalPastillesFlash.SetActive(false);
		dartsFlash.SetActive(false);
		permissionNoteFlash.SetActive(false);
		clothesFlash.SetActive(false);
		shopKeyFlash.SetActive(false);
		tiriaeaFlash.SetActive(false);
		smallKeyFlash.SetActive(false);
		moonPoemFlash.SetActive(false);
		armyKnifeFlash.SetActive(false);
		radioFlash.SetActive(false);
		daisyDiaryFlash.SetActive(false);
		gateKeyFlash.SetActive(false);
		memoryStickFlash.SetActive(false);
		medugalVialFlash.SetActive(false);
		pagesItemsGetUsedOn(page);
	}
	/// <summary>
	/// Each item is tested independently, so one page can light several overlays: on page "2003",
	/// with darts and tiriaea both held and unused, both dartsFlash and tiriaeaFlash turn on. These
	/// page lists are kept apart from the page tests in the items open methods, so editing one set
	/// leaves the other as it is.
	/// </summary>
	void pagesItemsGetUsedOn(string page) {
		// An item flashes only while it is held and its used flag is still false; once it is
		// marked used, it stays dark on every page.
		if (!items.fiftyRoublesUsed && conditions.fiftyRoubles) {
			if (
				page == "1301" ||
				page == "1303" ||
				page == "1305" ||
				page == "1307"
			) {
				fiftyRoublesFlash.SetActive(true);
			}
		}
		if (!items.drinksUsed && conditions.drinks) {
			if (
				page == "0402"
			) {
				drinksFlash.SetActive(true);
			}
		}		
		if (!items.medugalPastillesUsed && conditions.medugalPastilles) {
			if (
				page == "0505" ||
			    page == "0511" 
			    ) {
				medugalPastillesFlash.SetActive(true);
			}
		}
		if (!items.permissionNoteUsed && conditions.permissionNote) {
			if (
				page == "0405" ||
			    page == "0801" ||
			    page == "0803" ||
			    page == "0804" ||
			    page == "0805" ||
			    page == "0806" ||
			    page == "0807"
			    ) {
				permissionNoteFlash.SetActive(true);
			}
		}
		if (!items.clothesUsed && conditions.clothes) {
			if (
				page == "0605" ||
				page == "0606" ||
				page == "0611"
				) {
				clothesFlash.SetActive(true);
			}
		}
		if (!items.shopKeyUsed && conditions.shopKey) {
			if (
				page == "0704"
				) {
				shopKeyFlash.SetActive(true);
			}	
		}
		if (!items.tiriaeaUsed && conditions.tiriaea) {
			if (
				page == "2003"
				) {
				tiriaeaFlash.SetActive(true);
			}	
		}
		if (!items.dartsUsed && conditions.darts) {
			if (
				page == "2003" || 
				page == "2004"
				) {
				dartsFlash.SetActive(true);
			}
		}		
		if (!items.smallKeyUsed && conditions.smallKey) {
			if (
				page == "2107"
				) {
				smallKeyFlash.SetActive(true);
			}	
		}
		if (!items.moonPoemUsed && conditions.moonPoem) {
			if (
				page == "2108" ||
				page == "2109" ||
				page == "2110" ||
				page == "2111" ||
				page == "2113"
				){
				moonPoemFlash.SetActive(true);
			}
		}
		if (!items.armyKnifeUsed && conditions.armyKnife) {
			if (
				page == "2405"
				){
				armyKnifeFlash.SetActive(true);
			}
		}
		if (!items.radioUsed && conditions.radio) {
			if (
				page == "2501"
				) {
				radioFlash.SetActive(true);
			}	
		}
		if (!items.daisyDiaryUsed && conditions.daisyDiary) {
			if (
				page == "2601" ||
				page == "2602" ||
				page == "2603" ||
				page == "2604" ||
				page == "2606") {
				daisyDiaryFlash.SetActive(true);
			}
		}
		if (!items.gateKeyUsed && conditions.gateKey) {
			if (
				page == "2901" ||
				page == "2902" ||
				page == "2912" ||
				page == "2911"
				) {
				gateKeyFlash.SetActive(true);
			}
		}
		if (!items.memoryStickUsed && conditions.memoryStick) {
			if (
				page == "3303" ||
			    page == "3304" ||
			    page == "3307"
				) {
				memoryStickFlash.SetActive(true);
			}
		}
		if (!items.medugalVialUsed && conditions.medugalVial) {
			if (
				page == "3402"
				) {
				medugalVialFlash.SetActive(true);
			}	
		}
		// The quiz tips overlay lights only on page 1405, while items.openQuizTips also advances
		// the story from 1404, where no flash is shown.
		if (!items.quizTipsUsed && conditions.quizTips) {
			if (
				page == "1405"
				) {
				quizTipsFlash.SetActive(true);
			}
		}
	}
}
