// Stand-in for the Play services bindings (Com.Google.Android.Gms) that the interfaces in
// src/Com name. Empty: no job calls them.
namespace Com.Google.Android.Gms.Common.Api
{
	public class Status { }
	public class PendingResult<R> { }
	public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class Stats_LoadPlayerStatsResultObject { }
}
