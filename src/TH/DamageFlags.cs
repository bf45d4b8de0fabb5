namespace TH
{
    public enum DamageFlags
    {
		/// <summary>
		/// The values are powers of two, so one hit can carry several flags; for example, 9 is
		/// piercing plus critical.
		/// </summary>
		DF_NONE			= 0,			// 常理攻击

		DF_PIERCING		= 1,			// 穿透攻击
		DF_EXPLOSIVE	= 2,			// 破片伤害
		DF_RESIST		= 4,			// 阻挡
		DF_CRITICAL		= 8,			// 弱点伤害
		DF_IMMUNE		= 16,			// 伤害免疫
    };

}
