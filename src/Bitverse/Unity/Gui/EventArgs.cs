/*
 * Small value types and event argument classes for the GUI controls; only Size and
 * ValueChangedEventArgs carry data, each a single float fixed by its constructor.
 */
using System;

namespace Bitverse.Unity.Gui
{
	public struct Point
	{
	}

	/// <summary>
	/// A control's size; only the height is read.
	/// </summary>
	public struct Size
	{
		public float Height;

		/// <summary>
		/// BitControl.Size builds a new one from its Position's height each time it is read.
		/// </summary>
		public Size(float height)
		{
			Height = height;
		}
	}

	public class ValueChangedEventArgs : EventArgs
	{
		private float _value;

		public ValueChangedEventArgs(float value)
		{
			_value = value;
		}

		public float Value
		{
			get { return _value; }
		}
	}

	public class MouseDragEventArgs : EventArgs
	{
	}

	public class SelectionChangedEventArgs<T> : EventArgs
	{
	}

	public class KeyPressedEventArgs : EventArgs
	{
	}

	public class InvalidatedEventArgs : EventArgs
	{
	}

	public class FocusEventArgs : EventArgs
	{
	}
}
