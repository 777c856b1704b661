// Stands in for uGUI's GraphicRaycaster (UnityEngine.UI): the canvas component that lets touches reach its UI; only its enabled state is kept.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : MonoBehaviour { }
}
