/*
 * Bit values for chat filtering; All ORs the five bits into 0x1F.
 */
using System;

namespace TH
{
	[Serializable]
	public enum ChatFilter
	{
		Normal      = 0x01,
		Platoon     = 0x02,
		Company     = 0x04,
		Whisper     = 0x08,
		System      = 0x10,
		All         = Normal | Company | Platoon | Whisper | System
	}
}
