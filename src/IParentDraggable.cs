using UnityEngine.EventSystems;

public interface IParentDraggable
{
    void handleOnPointerDown(PointerEventData eventData);
    void handleOnDrag(PointerEventData eventData);
}
