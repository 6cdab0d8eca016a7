/*
 * Static millisecond stopwatch: Start records a base time, StillTime returns the time since that
 * base, and DiscusTime returns the time since its own previous call.
 */
using System;

/**
 * 时间记录器
 */
internal class TestTime
{
    private static long initMs = 0;     //此次初始化
    private static long lastMs;         //前次记录
	
    /** * 初始化 */
    public static void Start(){ initMs = TimeStamp(); }

    /** * 此次 */
	public static long StillTime(TimeType type = TimeType.MS)
	{
		long nowMs = TimeStamp();
		switch (type) {
			case TimeType.MS: return nowMs - initMs;
			// Integer division truncates, so 2500 ms gives 2.
			case TimeType.S: return (nowMs - initMs)/1000;
		}
		
		return nowMs - initMs;
	}
	
    /** * 每次 */
	public static long DiscusTime(TimeType type = TimeType.MS)
	{
		long nowMs = TimeStamp();
		
		long lM = lastMs;
		lastMs = nowMs;
		// On the first call lastMs is 0, so the interval is measured from Start; if Start never
		// ran, initMs is also 0 and the raw timestamp is returned.
		if(lM == 0) lM = initMs;
		
		switch (type) {
		case TimeType.MS: return nowMs - lM;
		case TimeType.S: return (nowMs - lM)/1000;
		}
		
		return nowMs - lM;
	}

    public static long TimeStamp() {
        // Ticks are 100 ns each, so dividing by 10000 gives milliseconds.
        return (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000;
    }
}
