/*
 * Builds a horizontal dock of launcher icons and magnifies them as the mouse nears. AddIcon spawns
 * each icon from the prefab, wires its button to send a LaunchProgram message up the hierarchy,
 * and re-runs ArrangeDock to centre the row. Every frame Update maps the mouse into the dock's
 * local space, and UpdateIconScales hands each icon a scale, also enlarging the neighbours of a
 * close icon.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DockController : MonoBehaviour
{
    [Header("References")]
    public RectTransform dockContainer;
    public GameObject iconPrefab;

    [Header("Dock Settings")]
    public float spacing = 80f;
    public float mouseProximityThreshold = 100f;
    public float baseIconSize = 64f;

    /// <summary>
    /// List order sets the left-to-right layout and which icons count as neighbours in the scaling
    /// pass.
    /// </summary>
    private List<DockIcon> _dockIcons = new();
    private RectTransform _rectTransform;
    private Canvas _parentCanvas;

    void Start()
    {
        _rectTransform = this.GetComponent<RectTransform>();
        _parentCanvas = this.GetComponentInParent<Canvas>();
        ArrangeDock();
    }

    public void AddIcon(Sprite iconSprite, string program)
    {
        GameObject newIcon = Instantiate(iconPrefab, dockContainer);
        newIcon.GetComponent<Image>().sprite = iconSprite;
        // The lambda captures program, so each icon launches the string it was added with.
        newIcon.GetComponent<Button>().onClick.AddListener(() => { SendMessageUpwards("LaunchProgram", program); });
        DockIcon dockIcon = newIcon.AddComponent<DockIcon>();
        _dockIcons.Add(dockIcon);
        ArrangeDock();
    }

    void Update()
    {
        // Get mouse position in local space of the dock.
        Vector2 localMousePosition;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(
            _rectTransform,
            Input.mousePosition,
            _parentCanvas.worldCamera,
            out localMousePosition
        );

        UpdateIconScales(localMousePosition);
    }

    void UpdateIconScales(Vector2 mousePos)
    {
        // Each icon's scale: the larger of its own and its neighbours' bubbling.
        float[] scales = new float[_dockIcons.Count];
        for (int i = 0; i < _dockIcons.Count; i++)
        {
            var icon = _dockIcons[i];
            var iconRect = icon.GetComponent<RectTransform>();
            float distance = Vector2.Distance(mousePos, iconRect.localPosition);

            // Smooth scaling based on distance
            float scale = 1f;
            if (distance < mouseProximityThreshold)
            {
                // t falls from 1 at the icon's position to 0 at the threshold; with threshold 100
                // and distance 25, t is 0.75 and each neighbour is lerped 0.375 of the way towards
                // neighborScale.
                float t = 1 - (distance / mouseProximityThreshold);
                scale = Mathf.Lerp(icon.baseScale, icon.hoverScale, t);

                // Scale neighbors slightly for a "bubbling" effect
                if (i > 0)
                {
                    float t2 = t * 0.5f;
                    scales[i - 1] = Mathf.Max(scales[i - 1], Mathf.Lerp(icon.baseScale, icon.neighborScale, t2));
                }
                if (i < _dockIcons.Count - 1)
                {
                    float t2 = t * 0.5f;
                    scales[i + 1] = Mathf.Max(scales[i + 1], Mathf.Lerp(icon.baseScale, icon.neighborScale, t2));
                }
            }

            scales[i] = Mathf.Max(scales[i], scale);
        }

        for (int i = 0; i < _dockIcons.Count; i++)
        {
            _dockIcons[i].ScaleIcon(scales[i]);
        }
    }

    void ArrangeDock()
    {
        // Icons are centred on x = 0: three icons at spacing 80 give totalWidth 160, startX -80
        // and positions -80, 0 and 80. With no icons the loop does not run.
        float totalWidth = (_dockIcons.Count - 1) * spacing;
        float startX = -totalWidth / 2;

        for (int i = 0; i < _dockIcons.Count; i++)
        {
            RectTransform iconRect = _dockIcons[i].GetComponent<RectTransform>();
            iconRect.sizeDelta = new Vector2(baseIconSize, baseIconSize);
            iconRect.anchoredPosition = new Vector2(startX + (i * spacing), 0);
        }
    }
}
