using System;
using System.Data;
using System.Threading;
using Framework.Caching;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Microsoft.Practices.EnterpriseLibrary.Caching.Expirations;
using Xunit;

namespace Framework.Project.Adapter.Tests
{
	public class CachingTests
	{
		// The adapter keeps loaded tables in the default cache manager, with a sliding time of the
		// object's caching duration (CProjectAdapterBase.LoadDataObjectFromCache).
		[Fact]
		public void DefaultCacheManagerKeepsItemsAndDropsThemAfterTheirSlidingTime()
		{
			using (CacheManager Cache = CCachingHelper.CreateDefaultCacheManager())
			{
				DataTable Kept = new DataTable("Kept");
				DataTable Sliding = new DataTable("Sliding");
				Cache.Add("Kept", Kept);
				Cache.Add("Sliding", Sliding, CacheItemPriority.Normal, null, new SlidingTime(TimeSpan.FromSeconds(1)));

				Assert.Same(Kept, Cache["Kept"]);
				Assert.Same(Sliding, Cache["Sliding"]);
				Assert.Null(Cache["Missing"]);

				// MemoryCache sweeps expired items lazily; a read after the sliding time finds none.
				Thread.Sleep(TimeSpan.FromSeconds(2.5));
				Assert.Null(Cache["Sliding"]);
				Assert.Same(Kept, Cache["Kept"]);
			}
		}
	}
}
