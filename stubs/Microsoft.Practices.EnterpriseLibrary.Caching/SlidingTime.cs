// Stand-in for Enterprise Library's SlidingTime expiration (Microsoft.Practices.EnterpriseLibrary.Caching.Expirations),
// which is not served: it carries the sliding time that CacheManager hands to System.Runtime.Caching.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Caching.Expirations
{
	public class SlidingTime : ICacheItemExpiration
	{
		private TimeSpan FItemSlidingExpiration;

		public SlidingTime(TimeSpan slidingExpiration)
		{
			FItemSlidingExpiration = slidingExpiration;
		}

		public TimeSpan ItemSlidingExpiration
		{
			get { return FItemSlidingExpiration; }
		}
	}
}
