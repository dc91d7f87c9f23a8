// Unity engine stand-in: GUILayout and GUI style types. Nothing is laid out or drawn.
namespace UnityEngine
{
    public static class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options)
        {
        }

        // No pointer reaches layout buttons here; they are never pressed.
        public static bool Button(string text, params GUILayoutOption[] options)
        {
            return false;
        }

        /// <summary>
        /// Returns the text unchanged, since no keyboard input reaches it; Unity returns the edited
        /// string.
        /// </summary>
        public static string TextField(string text, params GUILayoutOption[] options)
        {
            return text;
        }

        public static void Space(float pixels)
        {
        }

        public static void BeginHorizontal(params GUILayoutOption[] options)
        {
        }

        public static void EndHorizontal()
        {
        }

        public static void BeginVertical(params GUILayoutOption[] options)
        {
        }

        public static void EndVertical()
        {
        }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
        {
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }

        public static GUILayoutOption Width(float width)
        {
            return new GUILayoutOption(GUILayoutOption.Type.Width, width);
        }

        public static GUILayoutOption Height(float height)
        {
            return new GUILayoutOption(GUILayoutOption.Type.Height, height);
        }
    }

    public sealed class GUILayoutOption
    {
        internal enum Type
        {
            Width,
            Height,
        }

        internal readonly Type type;
        internal readonly float value;

        internal GUILayoutOption(Type type, float value)
        {
            this.type = type;
            this.value = value;
        }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
        public Texture2D background { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyle()
        {
        }

        // A fresh empty style each time, so that edits to it stay local.
        public static GUIStyle none
        {
            get { return new GUIStyle(); }
        }

        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public Font font { get; set; }
        public TextAnchor alignment { get; set; }
        public TextClipping clipping { get; set; }
    }

    public class GUIContent
    {
        public GUIContent(string text)
        {
            this.text = text;
        }

        // A fresh empty content each time.
        public static GUIContent none
        {
            get { return new GUIContent(""); }
        }

        public string text { get; set; } = "";
    }

    /// <summary>
    /// Only MiddleCenter is defined; Unity's TextAnchor has nine values, from UpperLeft (0) to
    /// LowerRight (8).
    /// </summary>
    public enum TextAnchor
    {
        MiddleCenter = 4,
    }

    /// <summary>
    /// Unity also defines Clip (1).
    /// </summary>
    public enum TextClipping
    {
        Overflow = 0,
    }
}
