/*
 * Loads GameScene in the background when the button is clicked. Each frame it fades the front page
 * and both audio sources toward zero, and it lets the new scene activate only once all three are
 * near transparent and silent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class loadGameTransition : MonoBehaviour
{
    public Button m_Button;
    public CanvasGroup frontPage;
    public AudioSource music, ambi;
    bool loadingBool;
    public TextMeshProUGUI m_Text;
    private IEnumerator lastRoutine;
    private float counter;
    float duration = 100;

    void Awake()
    {
        loadingBool = false;
        m_Button.onClick.AddListener(LoadButton);
    }
    public void LoadButton()
    {
        // Ignores repeat clicks, so the load starts only once.
        if (loadingBool == false)
        {
            loadingBool = true;
            StartCoroutine(LoadScene());
        }
    }
    IEnumerator LoadScene()
    {
        yield return null;
        AsyncOperation asyncOperation = SceneManager.LoadSceneAsync("GameScene");
        asyncOperation.allowSceneActivation = false;

        while (!asyncOperation.allowSceneActivation)
        {
            // Lerp with t = 0.03 removes 3% of what remains each frame, so alpha falls from 1 to
            // 0.005 in about 174 frames; the fade's length therefore depends on the frame rate.
            frontPage.alpha = Mathf.Lerp(frontPage.alpha, 0f, 0.03f);
            if (music.volume > 0.001)
            {
                music.volume = Mathf.Lerp(music.volume, 0f, 0.03f);
            }
            if (ambi.volume > 0.001)
            {
                ambi.volume = Mathf.Lerp(ambi.volume, 0f, 0.03f);
            }            
            if (frontPage.alpha <= .005 && music.volume <= .001 && ambi.volume <= .001)
            {
                // Setting this ends the loop and lets Unity switch to the loaded scene.
                asyncOperation.allowSceneActivation = true;
            }
            yield return null;
        }
    }
}
