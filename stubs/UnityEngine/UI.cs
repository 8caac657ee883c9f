// Stand-in for the Unity engine (namespace UnityEngine.UI): only the members that src/ and example/ call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color { a = 1 };
        public bool raycastTarget = true;
    }

    public class Image : Graphic
    {
        public Sprite sprite;

        // Sprites here have no size of their own.
        public void SetNativeSize()
        {
        }
    }

    public class Text : Graphic
    {
        public string text;
    }

    public class GraphicRaycaster : Behaviour
    {
        // Every active raycast target below this object whose rectangle holds the pointer, topmost first.
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            foreach (Graphic graphic in gameObject.GetComponentsInChildren<Graphic>().Reverse())
            {
                Vector3 centre = graphic.transform.position;
                Vector2 size = ((RectTransform) graphic.transform).sizeDelta;
                // Pivot and anchors are ignored here, unlike Unity, which tests the real
                // rectangle.
                if (graphic.raycastTarget && Math.Abs(eventData.position.x - centre.x) * 2 < size.x && Math.Abs(eventData.position.y - centre.y) * 2 < size.y)
                {
                    resultAppendList.Add(new RaycastResult { gameObject = graphic.gameObject });
                }
            }
        }
    }
}
