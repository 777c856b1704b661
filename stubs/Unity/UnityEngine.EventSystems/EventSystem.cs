// Stands in for Unity's UI event system component (UnityEngine.EventSystems.EventSystem): keeps the current selection.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }
        public GameObject currentSelectedGameObject { get; private set; }

        protected virtual void OnEnable() { if (current == null) current = this; }
        protected virtual void OnDisable() { if (current == this) current = null; }

        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
    }
}
