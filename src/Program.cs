/*
 * Defines a program window that a child can drag by forwarding pointer events through
 * IParentDraggable, and that accepts text pushed into its named input fields. Awake has to run
 * first, because it caches the title text, rect transform and canvas that the later calls use.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public interface IParentDraggable
{
    public void handleOnPointerDown(PointerEventData eventData);
    public void handleOnDrag(PointerEventData eventData);
}

public class Program : Programs.BaseProgram, IParentDraggable
{
    public string uuid;
    public string title = "Untitled Program";

    private Vector2 _localPointerPosition;

    private TextMeshProUGUI _titleMesh;

    private RectTransform _parentRectTransform; // The RectTransform of this panel.
    private Canvas _canvas; // The canvas this panel resides in.
    private Vector2 _offset; // Where to calculate the offset in local space, based on the screen coordinates.

    void Awake()
    {
        _titleMesh = this.GetComponentInChildren<TextMeshProUGUI>();
        _titleMesh.text = title;

        // A fresh GUID is made on every Awake, replacing any value set in the inspector, and it
        // tags this instance in the log lines below.
        uuid = System.Guid.NewGuid().ToString();
        _parentRectTransform = this.GetComponent<RectTransform>();
        _canvas = this.GetComponentInParent<Canvas>();
    }

    public void handleOnPointerDown(PointerEventData eventData)
    {
        // When OnPointerDown is ran and where.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_parentRectTransform, eventData.position, eventData.pressEventCamera, out _offset);
    }

    public void handleOnDrag(PointerEventData eventData)
    {
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(_canvas.transform as RectTransform, eventData.position, eventData.pressEventCamera, out _localPointerPosition))
        {
            _parentRectTransform.localPosition = _localPointerPosition - _offset;
        }
    }

    public void HandleApplyTextInput(Structs.ApplyTextInput input)
    {
        Debug.Log($"[Program.HandleApplyTextInput][{uuid}] Called from outside with Content=" + input.Content);

        // Matches on the input field's GameObject name; by default only active children are
        // searched, and the first match wins.
        TMP_InputField inputField = gameObject.GetComponentsInChildren<TMP_InputField>().FirstOrDefault(f => f.name == input.TargetFieldName);

        if (inputField != null)
        {
            Debug.Log("Found input field " + input.TargetFieldName + "setting content to: " + input.Content);
            inputField.text = input.Content;
        }
        else
        {
            // A missing field is only logged, and nothing else changes.
            Debug.Log("Could not find input field " + input.TargetFieldName);
        }
    }
}
