/*
 * Subclasses ScrollRect with empty drag handlers, so dragging the pointer does not scroll its
 * content.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
 
public class scrollStopDrag : ScrollRect{
    public override void OnBeginDrag (PointerEventData eventData){}
    public override void OnDrag (PointerEventData eventData){}
    public override void OnEndDrag (PointerEventData eventData){}
}
