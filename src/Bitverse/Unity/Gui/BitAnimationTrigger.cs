/*
 * Serializable enum of open, close and mouse-click animation triggers.
 */
using System;

namespace Bitverse.Unity.Gui
{
	[Serializable]
	public enum BitAnimationTrigger
	{
		OnOpen = 0,
		OnClose = 1,
		OnMouseClick = 2,
		OnMouseDoubleClick = 3
	}
}
