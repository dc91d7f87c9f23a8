// Unity engine stand-in: GUI (nothing is drawn; Button answers the pointer release inside its rect).
namespace UnityEngine
{
    public static class GUI
    {
        static Matrix4x4 guiMatrix = Matrix4x4.identity;

        public static Matrix4x4 matrix
        {
            get { return guiMatrix; }
            set { guiMatrix = value; }
        }

        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static Color contentColor { get; set; } = Color.white;
        public static int depth { get; set; }
        public static bool enabled { get; set; } = true;

        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void DrawTexture(Rect position, Texture image) { }
        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { }

        public static bool Button(Rect position, string text, GUIStyle style) { return Pressed(position); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return Pressed(position); }
        public static bool Button(Rect position, GUIContent content, GUIStyle style) { return Pressed(position); }

        // True in the frame the pointer is released inside the rect, in GUI space (y down) through matrix.
        static bool Pressed(Rect position)
        {
            if (!enabled || !Input.GetMouseButtonUp(0)) return false;
            Vector3 mouse = Input.mousePosition;
            Vector3 gui = new Vector3(mouse.x, Screen.height - mouse.y, 0f);
            Vector3 local = guiMatrix.inverse.MultiplyPoint3x4(gui);
            return position.Contains(new Vector2(local.x, local.y));
        }

        // Unity starts every OnGUI call with these reset.
        internal static void BeginFrame()
        {
            guiMatrix = Matrix4x4.identity;
            color = Color.white;
            enabled = true;
        }

        internal static void Reset()
        {
            BeginFrame();
            backgroundColor = Color.white;
            contentColor = Color.white;
            depth = 0;
        }
    }
}
