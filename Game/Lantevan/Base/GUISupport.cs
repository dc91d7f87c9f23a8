using UnityEngine;

namespace Lantevan.Base
{
    /// <summary>
    /// OnGUI drawing of a texture at its own size times a scale.
    /// </summary>
    public static class GUISupport
    {
        /// <summary>
        /// Draws with the top-left corner at (x, y).
        /// </summary>
        public static void DrawTexture(Texture tex, float x, float y, float scale)
        {
            GUI.DrawTexture(new Rect(x, y, tex.width * scale, tex.height * scale), tex);
        }

        /// <summary>
        /// Draws centred on (midX, midY), with the given alpha.
        /// </summary>
        public static void DrawTextureMiddle(Texture tex, float midX, float midY, float alpha, float scale)
        {
            DrawTextureMiddleWithSize(tex, midX, midY, tex.width, tex.height, scale, alpha);
        }

        /// <summary>
        /// Draws a width x height area centred on (midX, midY).
        /// </summary>
        public static void DrawTextureMiddleWithSize(Texture tex, float midX, float midY, float width, float height, float scale)
        {
            DrawTextureMiddleWithSize(tex, midX, midY, width, height, scale, 1);
        }

        static void DrawTextureMiddleWithSize(Texture tex, float midX, float midY, float width, float height, float scale, float alpha)
        {
            float w = width * scale;
            float h = height * scale;
            Color oldColor = GUI.color;
            GUI.color = new Color(oldColor.r, oldColor.g, oldColor.b, oldColor.a * alpha);
            GUI.DrawTexture(new Rect(midX - w / 2, midY - h / 2, w, h), tex);
            GUI.color = oldColor;
        }
    }
}
