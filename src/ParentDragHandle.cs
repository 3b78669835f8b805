using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Goes on a child element such as a window's title bar and forwards its pointer events to the
/// IParentDraggable in its parents, so that the whole window moves.
/// </summary>
public class ParentDragHandle : MonoBehaviour, IPointerDownHandler, IDragHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        this.GetComponentInParent<IParentDraggable>().handleOnPointerDown(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        this.GetComponentInParent<IParentDraggable>().handleOnDrag(eventData);
    }
}
