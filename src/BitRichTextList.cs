/*
 * Lays out a sequence of text runs and images into fixed-width lines and draws them inside a
 * scrolling list. AddText and AddImage measure an item and pass it to BuildLineList. BuildLineList
 * puts the item on the last line or opens new lines, and it splits splittable text at the
 * character where GetClipPosByWidth finds that the text would wrap. Accepted items are kept in
 * _dataList so that RebuildLineList can lay them all out again at a new width. PopulateAndDraw and
 * the hit-testing and scrolling helpers all walk _textLineList with the same step of line height
 * plus vertical margin, so their y positions agree. Awake creates both lists, so it has to run
 * before any other member uses them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BitRichTextList : AbstractBitList
{public BitRichTextList() { }

    /// <summary>
    /// Every item that BuildLineList accepted, in the order it was added. RebuildLineList reads
    /// only this list.
    /// </summary>
    protected List<TextData> _dataList;
    /// <summary>
    /// The laid-out lines from top to bottom, and new items always go onto the last one. Each line
    /// holds its items' TextObjects with their x offsets, plus the remaining width and the line
    /// height.
    /// </summary>
    protected List<TextLineObject> _textLineList;

    protected override void DrawInEditMode() { }

    public override void Awake()
    {
        base.Awake();
        Populator = new DefaultBitListPopulator();
        Model = new DefaultBitListModel();
        _dataList = new List<TextData>();
        _textLineList = new List<TextLineObject>();
    }

    public void Clear()
    {
        _textLineList.Clear();
        _dataList.Clear();
    }

    /// <summary>
    /// Each space is measured as a '.', so spaces count with the width of a dot. The float width is
    /// truncated to an int.
    /// </summary>
    protected int CalcWidth(GUIStyle style, string text)
    {
        GUIContent content = new GUIContent();
        content.text = text.Replace(' ', '.');
        return (int)style.CalcSize(content).x;
    }

    public bool AddText(string text, Color color, object userData, bool canSplit, bool newLine)
    {
        GUIStyle style = Renderer.Style ?? Renderer.DefaultStyle;
        TextData data = new TextData();
        data._text = text;
        data._color = color;
        data._userData = userData;
        data._canSplit = canSplit;
        data._newLine = newLine;
        // The width is fixed here, with the style current at add time, and RebuildLineList reuses
        // it for unsplittable items.
        data._width = CalcWidth(style, text);
        // Returns false when the text cannot be placed, and in that case it is not stored.
        return BuildLineList(data);
    }

    public bool AddImage(string imgName, object userData, bool newLine)
    {
        Texture texture = (Texture)Resources.Load(imgName);
        if (texture == null)
        {
            return false;
        }
        TextData data = new TextData();
        // _text keeps the resource name rather than the texture, and layout loads the texture
        // again by that name. Images are never split, and their width is the texture's pixel
        // width.
        data._isImage = true;
        data._text = imgName;
        data._color = Color.black;
        data._userData = userData;
        data._canSplit = false;
        data._newLine = newLine;
        data._width = texture.width;
        return BuildLineList(data);
    }

    public bool BuildLineList(TextData data)
    {
        GUIStyle style = Renderer.Style ?? Renderer.DefaultStyle;
        int lineWidth = (int)Renderer.Position.width;

        //不可截断，遇超宽就不管了
        if (!data._canSplit && data._width > lineWidth)
        {
            // An unsplittable item wider than a whole line is rejected and is not added to
            // _dataList.
            return false;
        }

        TextLineObject curTextLine = null;
        if (data._newLine || _textLineList.Count == 0)
        {
            // A forced line break, or the very first item, opens a fresh line.
            _textLineList.Add(new TextLineObject(lineWidth, (int)Renderer.Size.Height));
        }

        curTextLine = _textLineList[_textLineList.Count - 1];

        //不可截断,当前行的剩余宽度不足以放下
        if (!data._canSplit)
        {
            //建新行
            if (curTextLine._leftWidth <= data._width)
            {
                // The test is <=, so an item that exactly fills the remaining width still moves to
                // a new line.
                _textLineList.Add(new TextLineObject(lineWidth, (int)Renderer.Size.Height));
                curTextLine = _textLineList[_textLineList.Count - 1];
            }
            TextObject textObject = new TextObject();
            if (data._isImage)
            {
                textObject._text = Resources.Load(data._text) as Texture;
            }
            else
            {
                textObject._text = data._text;
            }
            textObject._textData = data;
            // The x offset is the width already used on the line. With lineWidth 200 and 150 left,
            // the item starts at 50.
            textObject.offset = lineWidth - curTextLine._leftWidth;
            textObject._width = data._width;
            curTextLine._textList.Add(textObject);
            curTextLine._leftWidth -= data._width;

            if (data._isImage)
            {
                // An image line grows to the height of its tallest image and never drops below its
                // current height.
                curTextLine._height = Math.Max(curTextLine._height, ((Texture)textObject._text).height);
            }
        }
        //可以截断，截取文本，逐行添加
        else
        {
            string text = data._text;
            // clipPos is how many characters fit in the remaining width. A value of 0 means not
            // even the first one fits, so a fresh full-width line is tried once before giving up.
            int clipPos = GetClipPosByWidth(text, curTextLine._leftWidth, style);
            if (clipPos == 0)
            {
                _textLineList.Add(new TextLineObject(lineWidth, (int)Renderer.Size.Height));
                curTextLine = _textLineList[_textLineList.Count - 1];
                clipPos = GetClipPosByWidth(text, curTextLine._leftWidth, style);
                if (clipPos == 0)
                {
                    return false;
                }
            }
            // Each pass puts one chunk on the current line. For the text abcdef where four
            // characters fit, abcd stays here, a new line opens and ef is measured against it. The
            // loop ends when a chunk takes all the remaining text.
            while (clipPos != 0)
            {
                TextObject textObject = new TextObject();
                textObject._text = text.Substring(0, clipPos);
                textObject._textData = data;
                textObject.offset = lineWidth - curTextLine._leftWidth;
                textObject._width = CalcWidth(style, textObject._text as string);
                curTextLine._textList.Add(textObject);
                curTextLine._leftWidth -= textObject._width;
                if (data._isImage)
                {
                    curTextLine._height = Math.Max(curTextLine._height, ((Texture)textObject._text).height);
                }
                if (clipPos == text.Length)
                {
                    break;
                }
                _textLineList.Add(new TextLineObject(lineWidth, (int)Renderer.Size.Height));
                curTextLine = _textLineList[_textLineList.Count - 1];
                if (text.Length > clipPos && text[clipPos] == '\n')
                {
                    // A newline at the cut is dropped so that the next line does not begin with
                    // it.
                    clipPos++;
                }
                text = text.Substring(clipPos, text.Length - clipPos);
                clipPos = GetClipPosByWidth(text, curTextLine._leftWidth, style);
            }
        }
        _dataList.Add(data);
        return true;
    }

    //此处有个问题，如果重建数据list的时候，本来能适配的文字不能适配，可能会漏掉一些后半段。
    public void RebuildLineList()
    {
        // Lays out every stored item again at the current width, in place of the old lines.
        GUIStyle style = Renderer.Style ?? Renderer.DefaultStyle;
        int lineWidth = (int)Renderer.Position.width;
        _textLineList.Clear();

        foreach (TextData data in _dataList)
        {
            //不可截断，遇超宽就不管了
            if (!data._canSplit && data._width > lineWidth)
            {
                // Items are placed with the same rules as BuildLineList, but a failing item is
                // skipped here and stays in _dataList, so a later rebuild at a wider width can
                // place it.
                continue;
            }

            TextLineObject curTextLine = null;
            if (data._newLine || _textLineList.Count == 0)
            {
                _textLineList.Add(new TextLineObject(lineWidth, (int)Renderer.Size.Height));
            }

            curTextLine = _textLineList[_textLineList.Count - 1];

            //不可截断,当前行的剩余宽度不足以放下
            if (!data._canSplit)
            {
                //建新行
                if (curTextLine._leftWidth <= data._width)
                {
                    _textLineList.Add(new TextLineObject(lineWidth, (int)Renderer.Size.Height));
                    curTextLine = _textLineList[_textLineList.Count - 1];
                }

                TextObject textObject = new TextObject();
                if (data._isImage)
                {
                    textObject._text = Resources.Load(data._text) as Texture;
                }
                else
                {
                    textObject._text = data._text;
                }
                textObject._textData = data;
                textObject.offset = lineWidth - curTextLine._leftWidth;
                textObject._width = data._width;
                curTextLine._textList.Add(textObject);
                curTextLine._leftWidth -= data._width;
                if (data._isImage)
                {
                    curTextLine._height = Math.Max(curTextLine._height, ((Texture)textObject._text).height);
                }
            }
            //可以截断，截取文本，逐行添加
            else
            {
                string text = data._text;
                int clipPos = GetClipPosByWidth(text, curTextLine._leftWidth, style);
                if (clipPos == 0)
                {
                    _textLineList.Add(new TextLineObject(lineWidth, (int)Renderer.Size.Height));
                    curTextLine = _textLineList[_textLineList.Count - 1];
                    clipPos = GetClipPosByWidth(text, curTextLine._leftWidth, style);

                    if (clipPos == 0)
                    {
                        continue;
                    }
                }

                while (clipPos != 0)
                {
                    TextObject textObject = new TextObject();
                    textObject._text = text.Substring(0, clipPos);
                    textObject._textData = data;
                    textObject.offset = lineWidth - curTextLine._leftWidth;
                    textObject._width = CalcWidth(style, textObject._text as string);
                    curTextLine._textList.Add(textObject);
                    curTextLine._leftWidth -= textObject._width;
                    if (data._isImage)
                    {
                        curTextLine._height = Math.Max(curTextLine._height, ((Texture)textObject._text).height);
                    }
                    if (clipPos == text.Length)
                    {
                        break;
                    }
                    _textLineList.Add(new TextLineObject(lineWidth, (int)Renderer.Size.Height));
                    curTextLine = _textLineList[_textLineList.Count - 1];

                    if (text.Length > clipPos && text[clipPos] == '\n')
                    {
                        clipPos++;
                    }
                    text = text.Substring(clipPos, text.Length - clipPos);
                    clipPos = GetClipPosByWidth(text, curTextLine._leftWidth, style);
                }
            }
        }
    }


    /// <summary>
    /// Finds how many leading characters fit on one line of the given width by measuring ever
    /// longer prefixes with word wrap on. The first prefix whose height reaches two lines (fontSize
    /// * 2, or 13 * 2 when fontSize is 0) returns i, the number of characters before it. If the
    /// width fits abcd but not abcde, the height doubles at i = 4 and 4 is returned. An empty
    /// string returns 0, and a string that fits entirely returns its length.
    /// </summary>
    public static int GetClipPosByWidth(string text, int width, GUIStyle style)
    {
        bool wordWrap = style.wordWrap;
        // wordWrap is forced on so that overflow shows up as extra height. The caller's value is
        // restored on both return paths, since the change would otherwise stay on the GUIStyle
        // that was passed in.
        style.wordWrap = true;
        GUIContent content = new GUIContent();
        for (int i = 0; i < text.Length; i++)
        {
            // When a newline makes the prefix two lines high, the count also ends there, and
            // BuildLineList then skips that newline.
            content.text = text.Substring(0, i + 1);
            float height = style.CalcHeight(content, width);
            if (height >= (style.fontSize != 0 ? style.fontSize * 2 : 13 * 2))
            {
                style.wordWrap = wordWrap;
                return i;
            }
        }
        style.wordWrap = wordWrap;
        return text.Length;
    }

    protected override void PopulateAndDraw(BitControl listRenderer, IListModel model, IPopulator populator)
    {
        if (!listRenderer.Visible)
        {
            // Nothing is drawn while the renderer is hidden, and the scroll height is not updated
            // either.
            return;
        }
        GUIStyle style = Renderer.Style ?? Renderer.DefaultStyle;
        GUIStyle scrollViewStyle = Skin.scrollView ?? DefaultStyle;

        Rect pos = Renderer.Position;

        float left = 0;
        // top starts below the style's top margin and grows by each line's height plus the
        // vertical margin. GetObjectDataAt, IsScrollBottom and ScrollBottom use the same step.
        float top = style.margin.top;
        for (int i = 0, l = _textLineList.Count; i < l; i++)
        {
            //优化处理，不在可视范围内的直接跳过
            if (top > ScrollRect.height + ScrollPosition.y)
            {
                // Once a line starts below the visible area, the rest are not drawn, but their
                // heights are still summed so that the scroll view height stays correct.
                for (int k = i; k < l; k++)
                {
                    top += _textLineList[k]._height + style.margin.vertical;
                }
                break;
            }
            if (top + _textLineList[i]._height + style.margin.vertical < ScrollPosition.y)
            {
                // A line that ends above the scroll position is skipped, but it still advances
                // top.
                top += _textLineList[i]._height + style.margin.vertical;
                continue;
            }
            for (int j = 0; j < _textLineList[i]._textList.Count; j++)
            {
                // The shadow and stroke flags are saved before each item and restored after its
                // Draw, because images turn both off.
                bool shadowEffect = (listRenderer as BitLabel).ShadowEffect, strokeEffect = (listRenderer as BitLabel).StrokeEffect;
                // x is the left margin, the scroll view padding and the content offset plus the
                // item's offset in the line. GetObjectDataAt uses the same sum for hit testing.
                left = style.margin.left + scrollViewStyle.padding.left + scrollViewStyle.contentOffset.x + _textLineList[i]._textList[j].offset;

                if (_textLineList[i]._textList[j]._textData._isImage)
                {
                    listRenderer.Content.text = String.Empty;
                    listRenderer.Content.image = _textLineList[i]._textList[j]._text as Texture;
                    listRenderer.Style.normal.textColor = _textLineList[i]._textList[j]._textData._color;
                    (listRenderer as BitLabel).ShadowEffect = (listRenderer as BitLabel).StrokeEffect = false;
                }
                else
                {
                    listRenderer.Content.text = _textLineList[i]._textList[j]._text as string;
                    listRenderer.Content.image = null;
                    listRenderer.Style.normal.textColor = _textLineList[i]._textList[j]._textData._color;
                }
                // One shared renderer draws every item by being moved onto it, and its original
                // Position is restored after the loop.
                listRenderer.Position = new Rect(left, top, _textLineList[i]._textList[j]._width, _textLineList[i]._height);
                listRenderer.Draw();
                (listRenderer as BitLabel).ShadowEffect = shadowEffect;
                (listRenderer as BitLabel).StrokeEffect = strokeEffect;
            }
            top += _textLineList[i]._height + style.margin.vertical;
        }

        Renderer.Position = pos;
        // The content height after the last line sets the scroll view height and decides whether a
        // scroll bar is shown.
        ScrollView.height = top + scrollViewStyle.padding.bottom;
        ShowScroll = ScrollView.height > ScrollRect.height;
    }


    public override object GetObjectDataAt(Vector2 mousePosition)
    {
        GUIStyle style = Renderer.Style ?? Renderer.DefaultStyle;
        GUIStyle scrollViewStyle = Skin.scrollView;

        float top = style.margin.top;

        float mouseY = mousePosition.y - scrollViewStyle.padding.top + ScrollPosition.y;

        int i = 0;
        for (i = 0; i < _textLineList.Count; i++)
        {
            float lineHeight = _textLineList[i]._height + style.margin.vertical;
            if (top <= mouseY && (top + lineHeight) > mouseY)
            {
                break;
            }
            top += lineHeight;
        }

        //有的消息行可以没有内容
        if (i < 0 || i > _textLineList.Count - 1)
        {
            // When no line contains y, the loop leaves i equal to Count, and this check catches
            // that.
            return null;
        }

        // Within the line, an item is hit only strictly between its left edge and its left edge
        // plus width. The mouse x is not adjusted for scrolling.
        for (int j = 0; j < _textLineList[i]._textList.Count; j++)
        {
            if (mousePosition.x > style.margin.left + scrollViewStyle.padding.left + scrollViewStyle.contentOffset.x + _textLineList[i]._textList[j].offset &&
                mousePosition.x < style.margin.left + scrollViewStyle.padding.left + scrollViewStyle.contentOffset.x + _textLineList[i]._textList[j].offset + _textLineList[i]._textList[j]._width)
            {
                return _textLineList[i]._textList[j];
            }
        }
        return null;
    }

    public int GetLineCount()
    {
        return _textLineList.Count;
    }

    public void RemoveLine(int index)
    {
        // Only the laid-out line is removed. Its items stay in _dataList, so RebuildLineList lays
        // them out again.
        _textLineList.RemoveAt(index);
    }

    public bool IsScrollBottom()
    {
        // Returns true when the content is shorter than the control, or when the vertical scroll
        // equals exactly the content height minus the control height.
        GUIStyle style = Renderer.Style ?? Renderer.DefaultStyle;
        float height = style.margin.top;
        for (int i = 0; i < _textLineList.Count; i++)
        {
            height += _textLineList[i]._height + style.margin.vertical;
        }
        if (height < Position.height)
        {
            return true;
        }
        if (ScrollPosition.y == height - Position.height)
        {
            return true;
        }
        return false;
    }

    public void ScrollBottom()
    {
        GUIStyle style = Renderer.Style ?? Renderer.DefaultStyle;
        float height = style.margin.top;
        for (int i = 0; i < _textLineList.Count; i++)
        {
            height += _textLineList[i]._height + style.margin.vertical;
        }
        // Content that fits inside the control needs no scrolling, so the scroll position is left
        // as it is.
        if (height - Position.height > 0)
        {
            Vector2 pos = ScrollPosition;
            pos.y = height - Position.height;
            //调用属性的SET方法，把值设为最低
            ScrollPosition = pos;
        }
    }

    public object GetUserDataAt(Vector2 mousePosition)
    {
        object data = GetObjectDataAt(mousePosition);
        if (data == null)
        {
            return null;
        }
        // Returns the user data of the hit item's source, or null when nothing is under the mouse.
        return (data as TextObject)._textData._userData;
    }
}
