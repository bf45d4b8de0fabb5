/*
 * Serializable set of ten form display modes, numbered 0 through 9.
 */
using System;

namespace Bitverse.Unity.Gui
{
	[Serializable]
	public enum FormModes
	{
		Modal = 0,
		Normal = 1,
		Panel = 2,
		Popup = 3,
		Loading = 4,
		Messages = 5,
		Background = 6,
		Eventual = 7,
		Mousepass = 8,
		Layer_1 = 9
	}
}
