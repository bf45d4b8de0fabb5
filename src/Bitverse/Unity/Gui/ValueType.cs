/*
 * Integer-or-float selector; inside this namespace it hides System.ValueType.
 */
using System;

namespace Bitverse.Unity.Gui
{
	[Serializable]
	public enum ValueType
	{
		Integer = 0,
		Float = 1
	}
}
