using UnityEngine;
using UnityEngine.EventSystems;

public class IconLauncher : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Sent to the scene when the icon is clicked, to name which program to start.
    /// </summary>
    public string program;

    public void OnPointerClick(PointerEventData eventData)
    {
        SendMessageUpwards("LaunchProgram", program);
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
