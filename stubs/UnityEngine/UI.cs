// Stand-in for the game engine's UI and event system, not the engine: widgets hold their values,
// and nothing is drawn or hit-tested, so no pointer is ever over a UI element.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;
        public Image image { get; set; }
    }

    /// <summary>The value is kept within minValue..maxValue.</summary>
    public class Slider : Behaviour
    {
        float current;

        public float minValue { get; set; }
        public float maxValue { get; set; } = 1;
        public float value { get { return current; } set { current = Mathf.Clamp(value, minValue, maxValue); } }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        public bool IsPointerOverGameObject(int pointerId)
        {
            return false;
        }
    }
}
