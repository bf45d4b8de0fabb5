// Stand-in for the Unity engine: the immediate-mode GUI (skin, styles, content, events).
using System;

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

        /// <summary>With no input the value comes back unchanged.</summary>
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
        {
            return value;
        }

        /// <summary>A null texture is accepted and draws nothing.</summary>
        public static void DrawTexture(Rect position, Texture image)
        {
        }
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

        private float TextWidth(GUIContent content)
        {
            string text = content.text ?? "";
            return text.Length * LineHeight * 0.5f;
        }

        /// <summary>A fixed-width metric: a glyph is half the font size wide, a line one font size high.</summary>
        public Vector2 CalcSize(GUIContent content)
        {
            return new Vector2(TextWidth(content) + mPadding.horizontal, LineHeight + mPadding.vertical);
        }

        /// <summary>The height of the content wrapped to width: one font size per line.</summary>
        public float CalcHeight(GUIContent content, float width)
        {
            float available = width - mPadding.horizontal;
            int lines = 1;
            if (mWordWrap && available > 0)
            {
                lines = Math.Max(1, (int)Math.Ceiling(TextWidth(content) / available));
            }
            return lines * LineHeight;
        }

        public void Draw(Rect position, GUIContent content, bool isHover, bool isActive, bool on, bool hasKeyboardFocus)
        {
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
