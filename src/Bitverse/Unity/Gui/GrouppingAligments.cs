/*
 * Serializable alignment choices: four sides plus Center, numbered 0 to 4.
 */
using System;

namespace Bitverse.Unity.Gui
{
	[Serializable]
	public enum GrouppingAligments
	{
		Top = 0,
		Left = 1,
		Bottom = 2,
		Right = 3,
		Center = 4
	}
}
