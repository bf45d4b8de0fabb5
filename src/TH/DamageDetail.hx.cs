namespace TH
{
    /// <summary>
	/// 伤害判定详情
	/// </summary>
    public enum DamageDetail
    {
        /// <summary>
        /// None is zero, the value an unset detail holds.
        /// </summary>
        None                = 0,

		// 擦枪友伤
		FriendlyFire        = 1,
		// 免疫CD中
		RespawnProtection   = 2
    }
    
}
