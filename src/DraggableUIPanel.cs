/*
 * Lets a UI panel be dragged with the pointer while the grab point stays under the cursor.
 * OnPointerDown records where inside the panel the press landed, and each OnDrag places the panel
 * so that this point follows the pointer in the canvas's local space.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DraggableUIPanel : MonoBehaviour, IPointerDownHandler, IDragHandler
{
    private RectTransform rectTransform;
    private Canvas canvas;
    private Vector2 offset;

    void Awake()
    {
        rectTransform = this.GetComponent<RectTransform>();
        canvas = this.GetComponentInParent<Canvas>();

        // Without a Graphic the panel would receive no pointer events, so a nearly invisible Image
        // is added to act as a raycast target.
        if (!this.GetComponent<Image>())
        {
            this.gameObject.AddComponent<Image>().color = new Color(1, 1, 1, 0.01f);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // When OnPointerDown is ran and where.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, eventData.position, eventData.pressEventCamera, out offset);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (canvas == null) { return; }

        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, eventData.position, eventData.pressEventCamera, out Vector2 localPointerPosition))
        {
            // Subtracting the press offset stops the panel from jumping so that its pivot lands on
            // the pointer.
            rectTransform.localPosition = localPointerPosition - offset;
        }
    }

    /// <summary>
    /// Clamps the position so half the panel's scaled width and height stay inside the screen in
    /// overlay mode or inside the canvas rect in camera mode; for example, an overlay panel 200
    /// wide on a 1920-pixel screen is held between x 100 and 1820. For any other render mode both
    /// bounds stay zero.
    /// </summary>
    private void ClampToScreen()
    {
        Vector3 pos = rectTransform.localPosition;

        Vector3 minPosition = Vector3.zero;
        Vector3 maxPosition = Vector3.zero;

        float width = rectTransform.rect.width * rectTransform.localScale.x;
        float height = rectTransform.rect.height * rectTransform.localScale.y;

        if (canvas.renderMode == RenderMode.ScreenSpaceOverlay)
        {
            minPosition = new Vector3(width / 2f, height / 2f, 0f);
            maxPosition = new Vector3(Screen.width - width / 2f, Screen.height - height / 2f, 0f);
        }
        else if (canvas.renderMode == RenderMode.ScreenSpaceCamera)
        {
            RectTransform canvasRT = canvas.transform as RectTransform;

            minPosition = new Vector3(-canvasRT.rect.width / 2f + width / 2f, -canvasRT.rect.height / 2f + height / 2f, 0f);
            maxPosition = new Vector3(canvasRT.rect.width / 2f - width / 2f, canvasRT.rect.height / 2f - height / 2f, 0f);
        }

        pos.x = Mathf.Clamp(pos.x, minPosition.x, maxPosition.x);
        pos.y = Mathf.Clamp(pos.y, minPosition.y, maxPosition.y);

        rectTransform.localPosition = pos;
    }

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
