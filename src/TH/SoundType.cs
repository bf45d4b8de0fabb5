/*
 * Sound categories; Count equals 6, and None comes after it, so None falls outside that range.
 */
namespace TH
{
	public enum SoundType
	{
		Music,
		VoiceMessage,
		Tank,
		Effects,
		Interface,
		Ambience,
		Count,
		None
	}
}
