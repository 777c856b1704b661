// Stands in for uGUI's GridLayoutGroup and CanvasScaler (UnityEngine.UI): layout settings kept as values, no layout pass.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class GridLayoutGroup : MonoBehaviour
    {
        public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }
        public Vector2 cellSize = new Vector2(100, 100);
        public Vector2 spacing;
        public Constraint constraint;
        public int constraintCount = 2;
    }

    public class CanvasScaler : MonoBehaviour
    {
        public Vector2 referenceResolution = new Vector2(800, 600);
        [Range(0, 1)] public float matchWidthOrHeight;
    }
}
