/*
 * Combinable edge flags; All ORs the four edges, and Invalid sits outside them.
 */
using System;

namespace Bitverse.Unity.Gui
{
	[Serializable]
	[Flags]
	public enum AnchorStyles
	{
		Invalid = 16,
		None = 0,
		Top = 1,
		Left = 2,
		Bottom = 4,
		Right = 8,
		All = Top | Left | Bottom | Right
	}
}
