/*
 * Shows one shared hover box over an inventory button while the pointer is on it, labelled by
 * matching this GameObject's name to a display string, and hides it when the pointer leaves or is
 * released. The box and its text are Inspector references, so several buttons carrying this
 * component can all reuse the same box.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class hoverItemPopUp : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerUpHandler {
    public GameObject hoverBox;
    public TextMeshProUGUI hoverBoxText;
    /// <summary>
    /// Holds the last label written; if the object's name matches none of the cases below, it keeps
    /// whatever text the previous hover set, and the box shows that earlier label.
    /// </summary>
    string textString;

    public void OnPointerEnter (PointerEventData eventData) {
        // The box is moved onto this button's world position before it is shown, which is what
        // lets one box serve every button.
        hoverBox.GetComponent<Transform>().position = transform.position;
        hoverBox.SetActive(true);
        if (transform.name == "Roubles") {
            textString = "50 Roubles";
        } else if (transform.name == "Drinks") {
            textString = "Drinks";
        } else if (transform.name == "QuizTips") {
            textString = "Quiz Tips";
        } else if (transform.name == "MedugalPastilles") {
            textString = "Medugal Pastilles";
        } else if (transform.name == "Darts") {
            textString = "Darts";
        } else if (transform.name == "PermissionNote") {
            textString = "Permission Note";
        } else if (transform.name == "Clothes") {
            textString = "Clothes";
        } else if (transform.name == "ShopKey") {
            textString = "Shop Key";
        } else if (transform.name == "Tiriaea") {
            textString = "Tiriaea";
        } else if (transform.name == "QuizSheet") {
            textString = "Quiz Sheet";
        } else if (transform.name == "MoonPoem") {
            textString = "Moon Poem";
        } else if (transform.name == "PharmAns") {
            textString = "Pharmacy Answers";
        } else if (transform.name == "SecurityAns") {
            textString = "Security Answers";
        } else if (transform.name == "FinanceAns") {
            textString = "Finance Answers";
        } else if (transform.name == "GateKey") {
            textString = "Gate Key";
        } else if (transform.name == "SmallKey") {
            textString = "Small Key";
        } else if (transform.name == "MemoryStick") {
            textString = "Memory Stick";
        } else if (transform.name == "ArmyKnife") {
            textString = "Army Knife";
        } else if (transform.name == "Radio") {
            // Display text need not match the object name: the object named Radio is labelled
            // Walkie Talkie, and DaisyDiary is labelled Diary Note.
            textString = "Walkie Talkie";
        } else if (transform.name == "DaisyDiary") {
            textString = "Diary Note";
        } else if (transform.name == "MedugalVial") {
            textString = "Medugal Vial";
        }
        hoverBoxText.text = textString;
    }
    public void OnPointerExit (PointerEventData eventData) {
        hoverBox.SetActive(false);
    }
    public void OnPointerUp(PointerEventData eventData) {
        transform.GetComponent<UnityEngine.UI.Button>().enabled = false;
        // Releasing the pointer hides the box even though the pointer is still over the button,
        // and it reappears only on the next pointer enter; the Button component is switched off
        // around this and back on before the method returns.
        hoverBox.SetActive(false);
        transform.GetComponent<UnityEngine.UI.Button>().enabled = true;
    }
}
