// The stand-in's own class for the engine's part, written for this project: it loads a scene's
// root, runs its frames and hands it mouse input, as the engine would.
using System.Linq;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static GameObject scene;

        /// <summary>
        /// Makes root the scene, then runs Awake on every component of it and Start on each.
        /// </summary>
        public static void Load(GameObject root)
        {
            scene = root;
            foreach (var component in Components()) { component.Awake(); }
            foreach (var component in Components()) { component.Start(); }
        }

        public static void Frame()
        {
            foreach (var component in Components())
            {
                component.Start();
                component.Call("Update");
            }
        }

        public static void MoveMouse(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Frame();
        }

        public static void Click(float x, float y)
        {
            var point = new Vector2(x, y);
            HitAt(point)?.GetComponentInParent<IPointerClickHandler>()?.OnPointerClick(new PointerEventData { position = point });
        }

        public static void Drag(float x1, float y1, float x2, float y2)
        {
            var press = new Vector2(x1, y1);
            Component hit = HitAt(press);
            hit?.GetComponentInParent<IPointerDownHandler>()?.OnPointerDown(new PointerEventData { position = press });
            hit?.GetComponentInParent<IDragHandler>()?.OnDrag(new PointerEventData { position = new Vector2(x2, y2) });
        }

        public static void Quit()
        {
            foreach (var component in Components()) { component.Call("OnApplicationQuit"); }
        }

        private static Component[] Components() => scene.GetComponentsInChildren<Component>();

        /// <summary>
        /// The topmost Image or text under the screen point: the last drawn in hierarchy order.
        /// </summary>
        private static Component HitAt(Vector2 point) =>
            Components().LastOrDefault(x => (x is Image || x is TextMeshProUGUI) && ((RectTransform)x.transform).Holds(point));
    }
}
