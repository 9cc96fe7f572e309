/*
 * When the pointer leaves this object, its Button is disabled and re-enabled, which resets its
 * hover and pressed state; if there is no Button, its Scrollbar gets the same treatment.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class buttonDeselectOnExit : MonoBehaviour, IPointerExitHandler // Interfaces to declare that we are using.
{
	public void OnPointerExit(PointerEventData eventData)
	{
		if (gameObject.GetComponent<Button>())
		{
            gameObject.GetComponent<Button>().enabled = false;
            gameObject.GetComponent<Button>().enabled = true;
            // Returning here means the Scrollbar is only toggled when no Button is present.
            return;
		}

		if (gameObject.GetComponent<Scrollbar>())
		{
            gameObject.GetComponent<Scrollbar>().enabled = false;
            gameObject.GetComponent<Scrollbar>().enabled = true;
		}
	}
}
