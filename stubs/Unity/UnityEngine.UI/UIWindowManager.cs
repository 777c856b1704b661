// Stands in for the UI kit's window manager component (UnityEngine.UI.UIWindowManager); the scene's Back handling deals with Escape here.
namespace UnityEngine.UI
{
    public class UIWindowManager : MonoBehaviour { }
}
