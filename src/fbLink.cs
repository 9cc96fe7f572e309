/*
 * On pointer enter, writes a fixed link into the InputField on the scene object named
 * LinkInputField. Leaving does nothing, so the text stays.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class fbLink : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public void OnPointerEnter(PointerEventData eventData)
    {
        GameObject.Find("LinkInputField").GetComponent<InputField>().text = "https://www.facebook.com/ExampleStudio/";
    }

    public void OnPointerExit(PointerEventData eventData)
    {

    }

}
