// Stand-in for the Unity engine (namespace UnityEngine.EventSystems): only the members that src/ calls.
namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
    }

    public class PointerEventData
    {
        public Vector2 position;

        /// <summary>
        /// The event system is ignored here; Unity keeps it on the event data.
        /// </summary>
        public PointerEventData(EventSystem eventSystem)
        {
        }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }
}
