/*
 * Lists model types, grouped by explicitly numbered ranges with gaps between the groups, and two
 * kinds of breakpoint. Because every member has an explicit number, reordering the members leaves
 * their values unchanged.
 */
namespace Common.Domain
{
    public enum  ModelType
	{
		KirkEuroSpreadOptionOnFutures           = 12,
        OneFactorEuropeanSpread                 = 14,
        
		GeneralizedEuropeanBackScholes          = 20,
		FuturesStyleMarginBlackScholes          = 21,
        BondEuropeanBlackScholes                = 22,
		  
        BaroneAdesiWhaleyAmericanApproximation  = 30,
		BjerksundStensland1993AmericanApproximation = 31,
		BjerksundStensland2002AmericanApproximation = 32,
		BjerksundStenslandComboAmericanApproximation = 33,
        ZuZhongAmerican                         = 35,

        CurranAsian                             = 40,
        
		KamujinA                                = 101,

        HCGAmerican          = 111,
        HCGCrackAmerican     = 112,
        HCGApo              = 113,
        HCGEuropean          = 114,
        HCGCrackEuropean     = 115,

        APAnalytics1 = 120,
	};

    public enum BreakpointType
    {
        /// <summary>
        /// Zero is the default value of a BreakpointType, so an unset field reads as
        /// AbsoluteDistance.
        /// </summary>
        AbsoluteDistance = 0,
        StandardDeviation = 1
    };
}
