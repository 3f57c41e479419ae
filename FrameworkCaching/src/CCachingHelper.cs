using System;
using Microsoft.Practices.EnterpriseLibrary.Caching;

namespace Framework.Caching
{
	/// <summary>
	/// Creates the cache managers the project adapters keep their loaded data objects in.
	/// </summary>
	public static class CCachingHelper
	{
		public const string DefaultCacheManagerName = "Framework.Caching.Default";

		public static CacheManager CreateDefaultCacheManager()
		{
			return new CacheManager(DefaultCacheManagerName);
		}
	}
}
