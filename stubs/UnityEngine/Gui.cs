// Stand-in of Unity 4's immediate-mode GUI and GUI elements (namespace UnityEngine), not the
// engine: nothing is drawn; each button and box of a pass is listed in Engine.Drawn, and a button
// reports the frame's tap when it is the first of the pass to hold it.
namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAlignment { Left, Center, Right }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        /// <summary>
        /// width and height are ignored; Unity makes a texture of that size.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class Font : Object { }

    public class GUIContent
    {
        public string text;
        public GUIContent(string text) { this.text = text; }
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public RectOffset border = new RectOffset(0, 0, 0, 0);
        public float fixedWidth, fixedHeight;
        public bool stretchWidth, stretchHeight;
        public Font font;
        public int fontSize;
        public FontStyle fontStyle;
        public GUIStyleState normal = new GUIStyleState();

        public GUIStyle() { }

        public GUIStyle(GUIStyle other)
        {
            alignment = other.alignment;
            border = other.border;
            fixedWidth = other.fixedWidth;
            fixedHeight = other.fixedHeight;
            stretchWidth = other.stretchWidth;
            stretchHeight = other.stretchHeight;
            font = other.font;
            fontSize = other.fontSize;
            fontStyle = other.fontStyle;
            normal.textColor = other.normal.textColor;
        }

        /// <summary>A plain estimate: 0.6 of the font size a character, 1.2 of it a line.</summary>
        public Vector2 CalcSize(GUIContent content)
        {
            // Font size 0 counts as 13 here; Unity measures with the font's own metrics.
            int size = fontSize > 0 ? fontSize : 13;
            int length = content.text == null ? 0 : content.text.Length;
            return new Vector2(length * size * 0.6f, size * 1.2f);
        }
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin { get; } = new GUISkin();

        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            Engine.Drawn.Add(("Button", position, image ? image.name : null));
            if (!Engine.tapTaken && Engine.tap.HasValue && position.Contains(Engine.tap.Value))
            {
                Engine.tapTaken = true;
                return true;
            }
            return false;
        }

        public static void Box(Rect position, Texture image, GUIStyle style) { Engine.Drawn.Add(("Box", position, image ? image.name : null)); }
        public static void Box(Rect position, string text, GUIStyle style) { Engine.Drawn.Add(("Box", position, text)); }
    }

    public class GUIElement : Behaviour { }

    public class GUITexture : GUIElement
    {
        public Texture texture { get; set; }
        public Rect pixelInset { get; set; }
    }

    public class GUIText : GUIElement
    {
        public string text { get; set; }
        public Font font { get; set; }
        public int fontSize { get; set; }
        public TextAlignment alignment { get; set; }
        public FontStyle fontStyle { get; set; }
    }
}
