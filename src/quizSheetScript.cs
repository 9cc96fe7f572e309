/*
 * Sets up a three-question multiple-choice sheet whose visible options depend on three flags read
 * from conditions, and records the player's picks. checkQuizSheet first hides every option except
 * the first of each question, then for each true flag loads that flag's sheet image from
 * Resources, shows its answer panel and re-reveals the options tied to it, so the visible set is
 * the union over the true flags. The press methods act like radio buttons per question, moving the
 * tick and storing in a static flag whether the picked option is the one marked correct.
 */
using UnityEngine;
using UnityEngine.UI;

public class quizSheetScript : MonoBehaviour
{
    public GameObject financeAns;
    public GameObject pharmacyAns;
    public GameObject securityAns;

    public Image QuizSheetPharmIMG;
    public Image QuizSheetSecIMG;
    public Image QuizSheetFinanIMG;
    /// <summary>
    /// Paths under a Resources folder, without file extension, as Resources.Load expects.
    /// </summary>
    private string QuizSheetPharmDIR = "Images/QuizSheet/FGQuizSheetPharmacy";
    private string QuizSheetSecDIR = "Images/QuizSheet/FGQuizSheetSecurity";
    private string QuizSheetFinanDIR = "Images/QuizSheet/FGQuizSheetFinance";

    public Button q1a1;
    public Button q1a2;
    public Button q1a3;

    public Button q2a1;
    public Button q2a2;
    public Button q2a3;
    public Button q2a4;

    public Button q3a1;
    public Button q3a2;
    public Button q3a3;

    public GameObject q1a1Tick;
    public GameObject q1a2Tick;
    public GameObject q1a3Tick;

    public GameObject q2a1Tick;
    public GameObject q2a2Tick;
    public GameObject q2a3Tick;
    public GameObject q2a4Tick;

    public GameObject q3a1Tick;
    public GameObject q3a2Tick;
    public GameObject q3a3Tick;

    /// <summary>
    /// Static, so other scripts can read the answers and they survive scene loads; each stays false
    /// until its correct option is pressed.
    /// </summary>
    public static bool q1Correct = false;
    public static bool q2Correct = false;
    public static bool q3Correct = false;
    public void checkQuizSheet()
    {
        // Only options 2 onward are hidden; the first option of each question is never hidden and
        // is governed by interactable at the end.
        q1a2.gameObject.SetActive(false);
        q1a3.gameObject.SetActive(false);
        q2a2.gameObject.SetActive(false);
        q2a3.gameObject.SetActive(false);
        q2a4.gameObject.SetActive(false);
        q3a2.gameObject.SetActive(false);
        q3a3.gameObject.SetActive(false);

        if (conditions.financeAnswers == true)
        {
            QuizSheetFinanIMG.sprite = Resources.Load<Sprite>(QuizSheetFinanDIR);
            financeAns.SetActive(true);
        }
        else
        {
            financeAns.SetActive(false);
        }

        if (conditions.pharmacyAnswers == true)
        {
            QuizSheetPharmIMG.sprite = Resources.Load<Sprite>(QuizSheetPharmDIR);
            pharmacyAns.SetActive(true);
        }
        else
        {
            pharmacyAns.SetActive(false);
        }

        if (conditions.securityAnswers == true)
        {
            QuizSheetSecIMG.sprite = Resources.Load<Sprite>(QuizSheetSecDIR);
            securityAns.SetActive(true);
        }
        else
        {
            securityAns.SetActive(false);
        }

        // The reveal sets overlap: q1a2 comes from finance or pharmacy, q3a3 from finance or
        // security. Example: with only securityAnswers true, the sheet shows q1a1, q1a3, q2a1,
        // q2a2, q3a1 and q3a3.
        if (conditions.financeAnswers == true)
        {
            q1a2.gameObject.SetActive(true);
            q2a4.gameObject.SetActive(true);
            q3a3.gameObject.SetActive(true);
        }

        if (conditions.securityAnswers == true)
        {
            q1a3.gameObject.SetActive(true);
            q2a2.gameObject.SetActive(true);
            q3a3.gameObject.SetActive(true);
        }

        if (conditions.pharmacyAnswers == true)
        {
            q1a2.gameObject.SetActive(true);
            q2a3.gameObject.SetActive(true);
            q3a2.gameObject.SetActive(true);
        }



        // With no flag set, every question shows only its first option and even that is disabled,
        // so nothing can be picked.
        if (conditions.financeAnswers == false && conditions.securityAnswers == false && conditions.pharmacyAnswers == false)
        {
            q1a1.interactable = false;
            q2a1.interactable = false;
            q3a1.interactable = false;
        }
        else
        {
            q1a1.interactable = true;
            q2a1.interactable = true;
            q3a1.interactable = true;
        }
    }

    /// <summary>
    /// Pressing an option replaces any earlier pick for the same question, so only the last press
    /// counts.
    /// </summary>
    public void q1a1Press()
    {
        q1a1Tick.SetActive(true);
        q1a2Tick.SetActive(false);
        q1a3Tick.SetActive(false);
        q1Correct = false;
    }

    /// <summary>
    /// q1a2 is the option marked correct for question 1; q2a3 and q3a3 are those for questions 2
    /// and 3.
    /// </summary>
    public void q1a2Press()
    {
        q1a1Tick.SetActive(false);
        q1a2Tick.SetActive(true);
        q1a3Tick.SetActive(false);
        q1Correct = true;
    }

    public void q1a3Press()
    {
        q1a1Tick.SetActive(false);
        q1a2Tick.SetActive(false);
        q1a3Tick.SetActive(true);
        q1Correct = false;
    }

    public void q2a1Press()
    {
        q2a1Tick.SetActive(true);
        q2a2Tick.SetActive(false);
        q2a3Tick.SetActive(false);
        q2a4Tick.SetActive(false);
        q2Correct = false;
    }

    public void q2a2Press()
    {
        q2a1Tick.SetActive(false);
        q2a2Tick.SetActive(true);
        q2a3Tick.SetActive(false);
        q2a4Tick.SetActive(false);
        q2Correct = false;
    }

    public void q2a3Press()
    {
        q2a1Tick.SetActive(false);
        q2a2Tick.SetActive(false);
        q2a3Tick.SetActive(true);
        q2a4Tick.SetActive(false);
        q2Correct = true;
    }

    public void q2a4Press()
    {
        q2a1Tick.SetActive(false);
        q2a2Tick.SetActive(false);
        q2a3Tick.SetActive(false);
        q2a4Tick.SetActive(true);
        q2Correct = false;
    }

    public void q3a1Press()
    {
        q3a1Tick.SetActive(true);
        q3a2Tick.SetActive(false);
        q3a3Tick.SetActive(false);
        q3Correct = false;
    }

    public void q3a2Press()
    {
        q3a1Tick.SetActive(false);
        q3a2Tick.SetActive(true);
        q3a3Tick.SetActive(false);
        q3Correct = false;
    }

    public void q3a3Press()
    {
        q3a1Tick.SetActive(false);
        q3a2Tick.SetActive(false);
        q3a3Tick.SetActive(true);
        q3Correct = true;
    }
}
