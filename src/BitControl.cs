using UnityEngine;
using Bitverse.Unity.Gui;

/// <summary>
/// Base of every Bitverse control: a behaviour that draws itself when its container draws it.
/// </summary>
public abstract class BitControl : MonoBehaviour
{
    [SerializeField] private Rect _position;
    [SerializeField] private bool _visible = true;
    [SerializeField] private bool _mouseEnabled = true;
    private GUIStyle _style;
    private GUISkin _skin;
    private GUIContent _content = new GUIContent();
    protected bool _isHover;
    public bool SelectedInEditor;

    public abstract GUIStyle DefaultStyle { get; }

    /// <summary>
    /// Null unless set; callers fall back to DefaultStyle.
    /// </summary>
    public GUIStyle Style
    {
        get { return _style; }
        set { _style = value; }
    }

    /// <summary>
    /// GUI.skin unless a skin is set.
    /// </summary>
    public GUISkin Skin
    {
        get { return _skin ?? GUI.skin; }
        set { _skin = value; }
    }

    public Rect Position
    {
        get { return _position; }
        set { _position = value; }
    }

    public Size Size
    {
        get { return new Size(_position.height); }
    }

    public GUIContent Content
    {
        get { return _content; }
    }

    public bool Visible
    {
        get { return _visible; }
    }

    public bool MouseEnabled
    {
        get { return _mouseEnabled; }
        set { _mouseEnabled = value; }
    }

    public bool IsHover
    {
        get { return _isHover; }
    }

    public bool IsActive { get; protected set; }
    public bool IsOn { get; protected set; }
    public bool ForceOnState { get; protected set; }
    public bool Focus { get; protected set; }

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
    }

    /// <summary>
    /// Takes the hover state from the mouse, then draws while visible.
    /// </summary>
    public void Draw()
    {
        _isHover = _position.Contains(Event.current.mousePosition);
        if (_visible)
        {
            DrawBefore(_position);
            DoDraw();
            DrawAfter();
        }
    }

    public virtual void DrawBefore(Rect effectiveArea)
    {
    }

    protected abstract void DoDraw();

    public virtual void DrawAfter()
    {
    }

    public virtual void OnDrawGizmos()
    {
        OnDrawGizmos(Color.white);
    }

    /// <summary>
    /// The editor outlines Position in the given colour; the player draws no gizmos.
    /// </summary>
    public virtual void OnDrawGizmos(Color color)
    {
    }
}

/// <summary>
/// A control holding the controls of its child objects. One without a parent container is a form's
/// root and draws itself from OnGUI.
/// </summary>
public abstract class BitContainer : BitControl
{
    private void OnGUI()
    {
        Transform parent = transform.parent;
        if (parent == null || parent.gameObject.GetComponent<BitContainer>() == null)
        {
            Draw();
        }
    }

    protected override void DoDraw()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            BitControl child = transform.GetChild(i).gameObject.GetComponent<BitControl>();
            if (child != null)
            {
                child.Draw();
            }
        }
    }
}

public class BitLabel : BitControl
{
    public bool ShadowEffect { get; set; }
    public bool StrokeEffect { get; set; }

    public override GUIStyle DefaultStyle
    {
        get { return GUI.skin.label; }
    }

    /// <summary>
    /// The shadow is a black copy one pixel down and right; the stroke, black copies one pixel to
    /// each side. The content is drawn last, on top of them.
    /// </summary>
    protected override void DoDraw()
    {
        Color color = GUI.color;
        GUI.color = new Color(0, 0, 0, color.a);
        if (ShadowEffect)
        {
            DrawAt(1, 1);
        }
        if (StrokeEffect)
        {
            DrawAt(-1, 0);
            DrawAt(1, 0);
            DrawAt(0, -1);
            DrawAt(0, 1);
        }
        GUI.color = color;
        DrawAt(0, 0);
    }

    private void DrawAt(float dx, float dy)
    {
        Rect r = Position;
        r.x += dx;
        r.y += dy;
        (Style ?? DefaultStyle).Draw(r, Content, IsHover, IsActive, IsOn | ForceOnState, Focus);
    }
}

/// <summary>
/// Only named by the drag interfaces.
/// </summary>
public class BitDragManager
{
}
