/*
 * Research states; Researched is zero, so a value that was never set reads as Researched.
 */
namespace TH
{
	public enum TechStatus
	{
		Researched,
		Researchable,
		NonResearchable
	}
}
