// Stand-in for the Unity engine: the immediate-mode GUI (skin, styles, content, events).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUI
    {
        private static GUISkin sSkin = new GUISkin();
        private static Color sColor = Color.white;
        private static Matrix4x4 sMatrix = Matrix4x4.identity;

        public static GUISkin skin { get { return sSkin; } set { sSkin = value ?? new GUISkin(); } }
        public static Color color { get { return sColor; } set { sColor = value; } }
        public static Matrix4x4 matrix { get { return sMatrix; } set { sMatrix = value; } }

        /// <summary>What the frame drew, in order; the player and tests read it.</summary>
        public static readonly List<GUIDrawCall> drawn = new List<GUIDrawCall>();

        /// <summary>Called by the frame loop: an empty record and the default colour and matrix.</summary>
        internal static void BeginFrame()
        {
            drawn.Clear();
            sColor = Color.white;
            sMatrix = Matrix4x4.identity;
        }

        /// <summary>Records a draw, on repaint only, as Unity paints only then.</summary>
        internal static void Record(GUIStyle style, Texture texture, Rect position, string text, Color color)
        {
            if (Event.current.type != EventType.Repaint)
            {
                return;
            }
            GUIDrawCall call = new GUIDrawCall();
            call.style = style;
            call.texture = texture;
            call.position = position;
            call.text = text;
            call.color = new Color(color.r * sColor.r, color.g * sColor.g, color.b * sColor.b, color.a * sColor.a);
            call.matrix = sMatrix;
            drawn.Add(call);
        }

        /// <summary>
        /// A mouse press or drag inside the rect moves the thumb's centre to the mouse: the value is the
        /// mouse's fraction of the track (the rect less the thumb's width). With no input the value
        /// comes back unchanged.
        /// </summary>
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
        {
            Event e = Event.current;
            float thumbWidth = thumb.normal.background != null ? thumb.normal.background.width : 0;
            if ((e.type == EventType.MouseDown || e.type == EventType.MouseDrag) && position.Contains(e.mousePosition))
            {
                float t = Mathf.Clamp01((e.mousePosition.x - position.x - thumbWidth * 0.5f) / (position.width - thumbWidth));
                value = leftValue + t * (rightValue - leftValue);
            }
            slider.Draw(position, new GUIContent(), false, false, false, false);
            Rect r = position;
            r.x += (value - leftValue) / (rightValue - leftValue) * (position.width - thumbWidth);
            thumb.Draw(r, new GUIContent(), false, false, false, false);
            return value;
        }

        /// <summary>A null texture is accepted and recorded.</summary>
        public static void DrawTexture(Rect position, Texture image)
        {
            Record(null, image, position, null, Color.white);
        }

        /// <summary>Records the scroll view's frame; with no input the scroll position comes back unchanged.</summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
        {
            skin.scrollView.Draw(position, new GUIContent(), false, false, false, false);
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }
    }

    /// <summary>One entry of the draw record: a style's draw (with its text) or a texture's.</summary>
    public sealed class GUIDrawCall
    {
        public GUIStyle style;
        public Texture texture;
        public Rect position;
        public string text;
        /// <summary>The text colour (white for a texture) tinted by GUI.color.</summary>
        public Color color;
        public Matrix4x4 matrix;
    }

    public class GUIUtility
    {
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
        {
            GUI.matrix = Matrix4x4.Translate(pivotPoint.x, pivotPoint.y) * Matrix4x4.Scale(scale.x, scale.y)
                * Matrix4x4.Translate(-pivotPoint.x, -pivotPoint.y) * GUI.matrix;
        }

        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            GUI.matrix = Matrix4x4.Translate(pivotPoint.x, pivotPoint.y) * Matrix4x4.RotateZ(angle)
                * Matrix4x4.Translate(-pivotPoint.x, -pivotPoint.y) * GUI.matrix;
        }
    }

    public sealed class GUISkin
    {
        private GUIStyle mLabel = new GUIStyle();
        private GUIStyle mHorizontalSlider = new GUIStyle();
        private GUIStyle mHorizontalSliderThumb = new GUIStyle();
        private GUIStyle mScrollView = new GUIStyle();

        public GUISkin()
        {
            // The thumb style has a background, whose width the slider reads.
            mHorizontalSliderThumb.normal.background = new Texture2D(10, 12);
        }

        public GUIStyle label { get { return mLabel; } set { mLabel = value; } }
        public GUIStyle horizontalSlider { get { return mHorizontalSlider; } set { mHorizontalSlider = value; } }
        public GUIStyle horizontalSliderThumb { get { return mHorizontalSliderThumb; } set { mHorizontalSliderThumb = value; } }
        public GUIStyle scrollView { get { return mScrollView; } set { mScrollView = value; } }
    }

    public sealed class GUIStyleState
    {
        private Texture2D mBackground;
        private Color mTextColor = Color.black;

        public Texture2D background { get { return mBackground; } set { mBackground = value; } }
        public Color textColor { get { return mTextColor; } set { mTextColor = value; } }
    }

    public sealed class RectOffset
    {
        private int mLeft;
        private int mRight;
        private int mTop;
        private int mBottom;

        public int left { get { return mLeft; } set { mLeft = value; } }
        public int right { get { return mRight; } set { mRight = value; } }
        public int top { get { return mTop; } set { mTop = value; } }
        public int bottom { get { return mBottom; } set { mBottom = value; } }
        public int horizontal { get { return mLeft + mRight; } }
        public int vertical { get { return mTop + mBottom; } }
    }

    public sealed class GUIStyle
    {
        private GUIStyleState mNormal = new GUIStyleState();
        private RectOffset mMargin = new RectOffset();
        private RectOffset mPadding = new RectOffset();
        private Vector2 mContentOffset;
        private bool mWordWrap;
        private int mFontSize;

        public GUIStyleState normal { get { return mNormal; } set { mNormal = value; } }
        public RectOffset margin { get { return mMargin; } set { mMargin = value; } }
        public RectOffset padding { get { return mPadding; } set { mPadding = value; } }
        public Vector2 contentOffset { get { return mContentOffset; } set { mContentOffset = value; } }
        public bool wordWrap { get { return mWordWrap; } set { mWordWrap = value; } }
        public int fontSize { get { return mFontSize; } set { mFontSize = value; } }

        private float LineHeight { get { return mFontSize == 0 ? 13f : mFontSize; } }

        private float TextWidth(string text)
        {
            return (text ?? "").Length * LineHeight * 0.5f;
        }

        /// <summary>A fixed-width metric: a glyph is half the font size wide, a line one font size high.</summary>
        public Vector2 CalcSize(GUIContent content)
        {
            return new Vector2(TextWidth(content.text) + mPadding.horizontal, LineHeight + mPadding.vertical);
        }

        /// <summary>
        /// The height of the content wrapped to width: one font size per line. Each '\n' breaks the
        /// line and each piece between breaks wraps on its own; with no room, a piece wraps whole.
        /// </summary>
        public float CalcHeight(GUIContent content, float width)
        {
            float available = width - mPadding.horizontal;
            int lines = 0;
            foreach (string piece in (content.text ?? "").Split('\n'))
            {
                float pieceWidth = TextWidth(piece);
                if (!mWordWrap || pieceWidth == 0)
                {
                    lines += 1;
                }
                else
                {
                    lines += available > 0 ? Math.Max(1, (int)Math.Ceiling(pieceWidth / available)) : 2;
                }
            }
            return lines * LineHeight;
        }

        public void Draw(Rect position, GUIContent content, bool isHover, bool isActive, bool on, bool hasKeyboardFocus)
        {
            GUI.Record(this, content.image, position, content.text, mNormal.textColor);
        }
    }

    public class GUIContent
    {
        private string mText = "";
        private Texture mImage;

        public GUIContent()
        {
        }

        public GUIContent(string text)
        {
            mText = text;
        }

        public string text { get { return mText; } set { mText = value; } }
        public Texture image { get { return mImage; } set { mImage = value; } }
    }

    public enum EventType
    {
        MouseDown = 0,
        MouseUp = 1,
        MouseMove = 2,
        MouseDrag = 3,
        KeyDown = 4,
        KeyUp = 5,
        ScrollWheel = 6,
        Repaint = 7,
        Layout = 8
    }

    public sealed class Event
    {
        private static Event sCurrent = new Event();

        private EventType mType = EventType.Repaint;
        private Vector2 mMousePosition;

        /// <summary>Never null: a repaint event with the mouse at the origin unless one is set.</summary>
        public static Event current { get { return sCurrent; } set { sCurrent = value ?? new Event(); } }

        public EventType type { get { return mType; } set { mType = value; } }
        public Vector2 mousePosition { get { return mMousePosition; } set { mMousePosition = value; } }
    }
}
