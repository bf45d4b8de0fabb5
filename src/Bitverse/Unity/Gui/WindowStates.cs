/*
 * Serializable window state; Normal is zero, so it is the default value.
 */
using System;

namespace Bitverse.Unity.Gui
{
	[Serializable]
	public enum WindowStates
	{
		Normal = 0,
		Maximized = 1,
		Minimized = 2
	}
}
