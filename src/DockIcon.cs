using UnityEngine;

public class DockIcon : MonoBehaviour
{
    public float baseScale = 1f;
    public float hoverScale = 1.5f;
    public float neighborScale = 1.2f;

    public void ScaleIcon(float scale)
    {
        this.transform.localScale = new Vector3(scale, scale, 1f);
    }
}
