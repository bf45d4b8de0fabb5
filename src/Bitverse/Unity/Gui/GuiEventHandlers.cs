/*
 * Delegate types for GUI control events. Each takes the sending object first. Where the event
 * carries data, that data follows as an args type, a mouse position or a Camera.
 */
using UnityEngine;

namespace Bitverse.Unity.Gui
{
	/// <summary>
	/// Enter, exit, move and tooltip handlers take a bare Vector2 position rather than
	/// MouseEventArgs.
	/// </summary>
	public delegate void BeforeTooltipEventHandler(object sender, Vector2 mousePosition);
	/// <summary>
	/// Open, close, scroll and return-key handlers carry only the sender.
	/// </summary>
	public delegate void ControlCloseHandler(object sender);
	public delegate void ControlOpenHandler(object sender);
	public delegate void FocusEventHandler(object sender, FocusEventArgs e);
	public delegate void InvalidatedEventHandler(object sender, InvalidatedEventArgs e);
	public delegate void KeyPressedEventHandler(object sender, KeyPressedEventArgs e);
	public delegate void MouseClickEventHandler(object sender, MouseEventArgs e);
	public delegate void MouseDoubleClickEventHandler(object sender, MouseEventArgs e);
	public delegate void MouseDownEventHandler(object sender, MouseEventArgs e);
	public delegate void MouseDragEventHandler(object sender, MouseDragEventArgs e);
	public delegate void MouseEnterEventHandler(object sender, Vector2 mousePosition);
	public delegate void MouseExitEventHandler(object sender, Vector2 mousePosition);
	public delegate void MouseHoldEventHandler(object sender, MouseEventArgs e);
	public delegate void MouseMoveEventHandler(object sender, Vector2 mousePosition);
	public delegate void MouseStartDragEventHandler(object sender, MouseDragEventArgs e);
	public delegate void MouseUpEventHandler(object sender, MouseEventArgs e);
	public delegate void PositionCameraHandler(object sender, Camera camera);
	public delegate void ReturnKeyPressedHandler(object sender);
	public delegate void ScrollEventHandler(object sender);
	/// <summary>
	/// Selection handlers are generic in the item type, but UnselectEventHandler&lt;T&gt; passes
	/// only the sender.
	/// </summary>
	public delegate void SelectionChangedEventHandler<T>(object sender, SelectionChangedEventArgs<T> e);
	public delegate void UnselectEventHandler<T>(object sender);
	public delegate void ValueChangedEventHandler(object sender, ValueChangedEventArgs e);
}
