/*
 * Serializable switch between None and Window, with None as the zero default.
 */
using System;

namespace Bitverse.Unity.Gui
{
	[Serializable]
	public enum WindowModes
	{
		None = 0,
		Window = 1
	}
}
