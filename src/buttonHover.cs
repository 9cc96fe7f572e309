/*
 * Plays hoverSound at full volume on the hover AudioSource each time the pointer enters this
 * object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class buttonHover : MonoBehaviour, IPointerEnterHandler
{
    public AudioSource hover;
    public AudioClip hoverSound;

    public void OnPointerEnter(PointerEventData eventData)
    {
        hover.PlayOneShot(hoverSound, 1.0f);
    }
}
