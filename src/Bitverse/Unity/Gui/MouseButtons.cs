/*
 * Mouse button numbers held as short constants in a static class.
 */
using System;

namespace Bitverse.Unity.Gui
{
	[Serializable]
	public static class MouseButtons
	{
		public const short Left = 0;
		public const short Right = 1;
		public const short Middle = 2;
	}
}
