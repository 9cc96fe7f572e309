/*
 * Fires the Inspector-assignable OnPress event as soon as a pointer goes down on this object,
 * rather than on release.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class PressHandler : MonoBehaviour, IPointerDownHandler // Interfaces to declare that we are using.
{
	[System.Serializable]
	public class ButtonPressEvent : UnityEvent { }

	public ButtonPressEvent OnPress = new ButtonPressEvent();

	public void OnPointerDown(PointerEventData eventData)
	{
		OnPress.Invoke();
	}
}
