namespace TH
{
    public enum AuctionState
    {	
        AS_NORMAL = 0,		//正常
        AS_SOLD = 1,		//成交
        AS_EXPIRED = 2,		//流拍
        /// <summary>
        /// AS_COUNT is 3 implicitly, one past AS_EXPIRED.
        /// </summary>
        AS_COUNT			//总量
    }
    
}
