// Stands in for uGUI's Graphic, Text and Image (UnityEngine.UI): the values a UI element shows, no drawing.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : MonoBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : Graphic
    {
        public virtual string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        private float fill = 1f;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }
}
