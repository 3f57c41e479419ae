// Stand-in for Telerik Extensions for ASP.NET MVC (Telerik.Web.Mvc, .Infrastructure, .Extensions):
// only the members the framework calls, written from those callers. Not the vendor's code.
using System;
using System.Collections.Generic;

namespace Telerik.Web.Mvc
{
	/// <summary>Marks fluent builders; has no members.</summary>
	public interface IHideObjectMembers
	{
	}

	/// <summary>Builds the URL of a route or a plain address for a component.</summary>
	public class UrlGenerator
	{
	}
}

namespace Telerik.Web.Mvc.Infrastructure
{
	/// <summary>Argument checks used by the builders.</summary>
	public static class Guard
	{
		public static void IsNotNull(object parameter, string parameterName)
		{
			if (parameter == null)
				throw new ArgumentNullException(parameterName);
		}
	}

	/// <summary>Service locator: a registered factory per type, else a new instance of the type.</summary>
	public class DI
	{
		private static readonly DI current = new DI();
		private readonly Dictionary<Type, Func<object>> factories = new Dictionary<Type, Func<object>>();

		public static DI Current
		{
			get { return current; }
		}

		public TService Resolve<TService>()
		{
			Func<object> factory;
			lock (factories)
				factories.TryGetValue(typeof(TService), out factory);
			return factory != null ? (TService)factory() : Activator.CreateInstance<TService>();
		}
	}
}

namespace Telerik.Web.Mvc.Extensions
{
	public static class DictionaryExtensions
	{
		/// <summary>Copies every entry of source into target, replacing entries of the same key.</summary>
		public static void Merge(this IDictionary<string, object> target, IDictionary<string, object> source)
		{
			foreach (KeyValuePair<string, object> item in source)
				target[item.Key] = item.Value;
		}
	}
}
