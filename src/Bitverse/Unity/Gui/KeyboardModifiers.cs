/*
 * Modifier bits as short constants; Command and Window share value 8.
 */
namespace Bitverse.Unity.Gui
{
	public static class KeyboardModifiers
	{
		public const short None = 0;
		public const short Control = 1;
		public const short Shift = 2;
		public const short Alt = 4;
		public const short Command = 8;
		public const short Window = 8;
	}
}
