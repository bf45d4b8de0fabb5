namespace TH
{
	public enum DestroyFlags
	{
		/// <summary>
		/// These are single bits: MULTI_KILL_n is 1 shifted left by n, and revenge is bit 0.
		/// </summary>
		DTF_NONE			= 0,			// 无
		DTF_REVENGE			= 1,			// 复仇
		DTF_MULTI_KILL_1	= 2,			// 1连击
		DTF_MULTI_KILL_2	= 4,			// 2连击
		DTF_MULTI_KILL_3	= 8,			// 3连击
		DTF_MULTI_KILL_4	= 16,			// 4连击
		DTF_MULTI_KILL_5	= 32,			// 5连击
	}
}
