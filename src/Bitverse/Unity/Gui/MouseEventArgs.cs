/*
 * Mutable struct carrying the pressed mouse button and cursor position.
 */
using UnityEngine;

namespace Bitverse.Unity.Gui
{
	public struct MouseEventArgs
	{
		public int MouseButton;
		public Vector2 MousePosition;
	}
}
