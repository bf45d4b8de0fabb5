/*
 * Auction kinds; AT_ALL and AT_COUNT both equal 2 and compare equal.
 */
namespace TH
{
    public enum AuctionType
    {	
        AT_THOUSAND_GOLD = 0,		//欧皇
        AT_TEN_THOUSAND_GOLD = 1,	//大腕
        AT_COUNT = 2,				//总量
		AT_ALL = 2
    }
    
}
