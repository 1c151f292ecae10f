/*
 * Defines the enums shared by the monitoring code: search engines, bid strategies, monitored
 * sides, run status, monitor type and agents. Several of them also carry alias names that reuse
 * the values of the members above them.
 */
namespace GarraVia.Entity 
{
	public enum SearchEngine 
	{ 
		BAIDU = 0,
		GOOGLE = 1,
		SOGOU = 2,
		BAIDUMOBILE = 3,
		SOGOUMOBILE = 4,
        QIHOO = 5,
        QIHOOMOBILE = 6,
        // The client's spellings (004, 012).
        Baidu = BAIDU, Google = GOOGLE, Sogou = SOGOU, SOUGOU = SOGOU, BaiduMobile = BAIDUMOBILE, SogouMobile = SOGOUMOBILE,
        _360 = QIHOO, QIHOO360 = QIHOO, _360Mobile = QIHOOMOBILE
	}

    public enum BidStrategyType
    {
        NoStrategy,
        SurpassCompetitor,
        RankSpecified,
        CPCOptimization,
        DisplayAdwords
    }

    public enum MonitorSide
    {
        All,
        Left,
        Right
    }

	public enum MonitorStatus 
	{ 
		READY = 0, 
		RUNNING = 1,
		DONE = 2, 
		FAIL = 3,
		// The client's spelling (012).
		Init = READY
	}

    public enum MonitorType
    {
        RankMonitor=1,
        BrandStealMonitor=2,
        // The client's spellings (004, 012).
        Rank = RankMonitor, Analysis = RankMonitor, SEARCHSTEAL = BrandStealMonitor, Steal = BrandStealMonitor
    }

	public enum Agent 
	{ 
		OTHER = 0, 
		BEIJING = 1,
		SHANGHAI = 2, 
		GUANGZHOU = 3,
		LOCAL = 4,
		// the crawl robot of the rank-monitoring service (FrmRankInfoBoard stops it on close)
		Robot = 5
	}

	public enum Side 
	{ 
		Left = 1, 
		Right = 2,
		All = 3,
		// The client's spellings (004, 012).
		LEFT = Left, leftSide = Left, RIGHT = Right, rightSide = Right, Both = All, BOTH = All, allSide = All
	}
}
