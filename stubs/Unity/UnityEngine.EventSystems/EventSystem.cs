// Stands in for Unity's UI event system component (UnityEngine.EventSystems.EventSystem): the code only looks it up.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
}
