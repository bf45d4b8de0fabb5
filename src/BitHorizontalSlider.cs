/*
 * Draws a horizontal slider whose value lies between Min and Max, optionally truncated to whole
 * numbers. While hovered, GUI.HorizontalSlider takes input; otherwise, on repaint only, just the
 * thumb is drawn at a computed offset. Assigning Value raises ValueChanged, while SetValue stores
 * silently.
 */
using UnityEngine;
using Bitverse.Unity.Gui;

public class BitHorizontalSlider : BitControl 
{
    public override GUIStyle DefaultStyle
	{
        get
        {
            return GUI.skin.horizontalSlider;
        }
	}

	 // Style info
	private GUIStyle _thumbStyle;
	public GUIStyle ThumbStyle
	{
		get{ return _thumbStyle; }
		set{ _thumbStyle = value; }
	}

	[SerializeField] private Bitverse.Unity.Gui.ValueType _valueType = Bitverse.Unity.Gui.ValueType.Float;
	public Bitverse.Unity.Gui.ValueType ValueType
	{
		get{ return _valueType; }
		set{ _valueType = value; }
	}

	// min and max values of the slider
	[SerializeField] private float _max = 100f;
	public float Max 
	{
		get 
		{
			return _max;
		}
		set 
		{
			_max = value;
		}
	}
	
	// min and max values of the slider
	[SerializeField] private float _min;
	public float Min
	{
		get 
		{
			return _min;
		}
		set 
		{
			_min = value;
		}
	}

	[SerializeField] private float _value;
	public float Value
	{
		get 
		{
			return _value;
		}
		set 
		{
			_value = value;
			RaiseValueChangedEvent( _value );
		}
	}

	/// <summary>
	/// Stores the value without raising ValueChanged, unlike Value.
	/// </summary>
	public float SetValue
	{
		get 
		{
			return _value;
		}
		set 
		{
			_value = value;
		}
	}

	public event ValueChangedEventHandler ValueChanged;

   

	protected override void DoDraw()
	{
		if( _isHover )
		{
            // While hovered, the IMGUI slider handles input; in Int mode the value is truncated
            // both before being passed in and as it comes back.
            float outValue = ValueType == Bitverse.Unity.Gui.ValueType.Integer ? (int)GUI.HorizontalSlider( Position, (int)Value, Min, Max, Style !=null ? Style : this.DefaultStyle, _thumbStyle !=null ? _thumbStyle : GUI.skin.horizontalSliderThumb ) : GUI.HorizontalSlider( Position, Value, Min, Max, Style !=null ? Style : this.DefaultStyle, _thumbStyle !=null ? _thumbStyle : GUI.skin.horizontalSliderThumb );

            // Writing back through Value only when the result differs keeps ValueChanged from
            // firing on every frame the slider is merely hovered, and discards the slider's result
            // when MouseEnabled is false.
            if (MouseEnabled && outValue != Value)
            {
                Value = outValue;
            }
		}
		else if( Event.current.type == EventType.Repaint )
		{
            // The offset is the value's fraction of the range times the track width less the thumb
            // texture width, so the thumb stays inside the track; e.g. Min 0, Max 100, Value 25,
            // width 220, thumb 20 gives 0.25 * 200 = 50.
            float hAmount = ValueType == Bitverse.Unity.Gui.ValueType.Integer ? ((int)Value - Min) / (Max - Min) * (Position.width - (_thumbStyle != null ? _thumbStyle : GUI.skin.horizontalSliderThumb).normal.background.width) : (Value - Min) / (Max - Min) * (Position.width - (_thumbStyle != null ? _thumbStyle : GUI.skin.horizontalSliderThumb).normal.background.width);

            Rect scaledInitialPosition = this.Position;
			scaledInitialPosition.x += hAmount;
			
			( _thumbStyle != null ? _thumbStyle : GUI.skin.horizontalSliderThumb ).Draw( scaledInitialPosition , Content, IsHover , IsActive, IsOn | ForceOnState, Focus );
		}
	}

	
	/// <summary>
	/// Does nothing when no handler is subscribed.
	/// </summary>
	private void RaiseValueChangedEvent( float value )
	{
		if ( ValueChanged == null )
			return;
		
		ValueChanged( this, new ValueChangedEventArgs( value ) );
	}
}
