using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One item stored in a BitRichTextList: a text, or an image named by _text.
/// </summary>
public class TextData
{
    public string _text;
    public Color _color;
    public object _userData;
    public bool _canSplit;
    public bool _newLine;
    public int _width;
    public bool _isImage;
}

/// <summary>
/// One laid-out run: a string or a Texture, offset pixels from the line's start.
/// </summary>
public class TextObject
{
    public object _text;
    public TextData _textData;
    public int offset;
    public int _width;
}

/// <summary>
/// One line of runs, with the width still free on it.
/// </summary>
public class TextLineObject
{
    public List<TextObject> _textList;
    public int _leftWidth;
    public int _height;

    public TextLineObject(int lineWidth, int height)
    {
        _leftWidth = lineWidth;
        _height = height;
        _textList = new List<TextObject>();
    }
}
