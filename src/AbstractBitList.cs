using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list drawn inside a scroll view by a single renderer control, which PopulateAndDraw moves and
/// fills once per item.
/// </summary>
public abstract class AbstractBitList : BitContainer
{
    // The scrolled content's rect; PopulateAndDraw sets its height. A field, so that its members can
    // be assigned in place.
    protected Rect ScrollView;
    protected bool ShowScroll;

    public BitControl Renderer { get; private set; }
    public IPopulator Populator { get; set; }
    public IListModel Model { get; set; }
    public Vector2 ScrollPosition { get; set; }

    /// <summary>
    /// The visible part of the list: its Position.
    /// </summary>
    protected Rect ScrollRect
    {
        get { return Position; }
    }

    public override GUIStyle DefaultStyle
    {
        get { return GUI.skin.scrollView; }
    }

    /// <summary>
    /// Creates the renderer, a BitLabel with a style of its own.
    /// </summary>
    public override void Awake()
    {
        Renderer = gameObject.AddComponent<BitLabel>();
        Renderer.Style = new GUIStyle();
    }

    protected override void DoDraw()
    {
        ScrollPosition = GUI.BeginScrollView(ScrollRect, ScrollPosition, ScrollView, false, ShowScroll);
        PopulateAndDraw(Renderer, Model, Populator);
        GUI.EndScrollView();
    }

    protected abstract void DrawInEditMode();

    protected abstract void PopulateAndDraw(BitControl listRenderer, IListModel model, IPopulator populator);

    public abstract object GetObjectDataAt(Vector2 mousePosition);
}

/// <summary>
/// A plain list of items.
/// </summary>
public class DefaultBitListModel : IListModel
{
    private List<object> _items = new List<object>();

    public object this[int index]
    {
        get { return index >= 0 && index < _items.Count ? _items[index] : null; }
        set { _items[index] = value; }
    }

    public int Count
    {
        get { return _items.Count; }
    }

    public bool Contains(object item)
    {
        return _items.Contains(item);
    }

    public void Add(object item)
    {
        _items.Add(item);
    }

    public void Remove(object item)
    {
        _items.Remove(item);
    }

    public void RemoveAt(int index)
    {
        _items.RemoveAt(index);
    }

    public void Clear()
    {
        _items.Clear();
    }

    public int IndexOf(object item)
    {
        return _items.IndexOf(item);
    }
}

public class DefaultBitListPopulator : IPopulator
{
    /// <summary>
    /// Shows the item's text in the renderer.
    /// </summary>
    public void Populate(BitControl renderer, object data, int index, bool selected)
    {
        renderer.Content.text = data == null ? "" : data.ToString();
    }
}
