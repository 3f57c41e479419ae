// Stand-in for Enterprise Library's CacheManager (Microsoft.Practices.EnterpriseLibrary.Caching), which is
// not served. Only the members the framework calls; the items live in a System.Runtime.Caching.MemoryCache.
using System;
using System.Runtime.Caching;
using Microsoft.Practices.EnterpriseLibrary.Caching.Expirations;

namespace Microsoft.Practices.EnterpriseLibrary.Caching
{
	public enum CacheItemPriority
	{
		Normal
	}

	public interface ICacheItemRefreshAction
	{
	}

	public interface ICacheItemExpiration
	{
	}

	public class CacheManager : IDisposable
	{
		private MemoryCache FCache;

		public CacheManager(string name)
		{
			FCache = new MemoryCache(name);
		}

		public object this[string key]
		{
			get { return FCache.Get(key); }
		}

		public void Add(string key, object value)
		{
			Add(key, value, CacheItemPriority.Normal, null);
		}

		/// <summary>
		/// Priority and refresh action are ignored and only the last SlidingTime counts, unlike
		/// Enterprise Library, which scavenges by priority and applies every expiration.
		/// </summary>
		public void Add(string key, object value, CacheItemPriority scavengingPriority, ICacheItemRefreshAction refreshAction, params ICacheItemExpiration[] expirations)
		{
			CacheItemPolicy Policy = new CacheItemPolicy();
			if (expirations != null)
				foreach (ICacheItemExpiration Expiration in expirations)
				{
					SlidingTime Sliding = Expiration as SlidingTime;
					if (Sliding != null)
						Policy.SlidingExpiration = Sliding.ItemSlidingExpiration;
				}
			FCache.Set(key, value, Policy);
		}

		public void Dispose()
		{
			FCache.Dispose();
		}
	}
}
