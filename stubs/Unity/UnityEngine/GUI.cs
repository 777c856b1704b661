// Stand-in for UnityEngine immediate-mode GUI (GUI, GUIStyle, TextAnchor): styles keep their values; nothing is drawn.
namespace UnityEngine
{
    public enum TextAnchor { UpperCenter }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public TextAnchor alignment;
        public bool wordWrap;
        public int fontSize;
        public Font font;
    }

    public static class GUI
    {
        // No screen to draw on: a label is laid out nowhere.
        public static void Label(Rect position, string text, GUIStyle style) { }
    }
}
