/*
 * Kinds of input events, numbered 0 to 8, for audio hooks.
 */
namespace Bitverse.Unity.Gui
{
	public enum BitAudioEventTypeEnum
	{
		MouseUp = 0,
		MouseDown = 1,
		MouseClick = 2,
		MouseEnter = 3,
		MouseExit = 4,
		ToggleOn = 5,
		ToggleOff = 6,
		Scroll = 7,
		Keypress = 8
	}
}
