/*
 * Names the finer steps inside each tutorial stage, each prefix matching a TutorialStep member.
 */
namespace TH
{
	public enum TutorialSubStep
	{
		TSS_BASIC_MOVE_1,
		TSS_BASIC_MOVE_2,
		TSS_BASIC_TARGET,
		TSS_BASIC_DESTROY,
		TSS_PENETRATION_MOVE_1,
		TSS_PENETRATION_FIRE,
		TSS_PENETRATION_MOVE_2,
		TSS_PENETRATION_DESTROY,
		TSS_SNIPE_MOVE,
		TSS_SNIPE_SNIPER,
		TSS_SNIPE_DESTROY,
		/// <summary>
		/// Last value, numbered 11 by default.
		/// </summary>
		TSS_SNIPE_COMPLETE
	}
}
