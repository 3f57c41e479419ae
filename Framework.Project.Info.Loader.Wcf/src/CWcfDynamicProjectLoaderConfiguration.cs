/*
 * Stores the address and identity name passed to its only constructor without checks, so null or
 * empty values are kept as given, and exposes both read-only.
 */
namespace Framework.Project.Info.Loader.Wcf
{
	public class CWcfDynamicProjectLoaderConfiguration : CConfigurationBase
	{
		protected string FAddress = "";
		protected string FIdentityName = "";
		public CWcfDynamicProjectLoaderConfiguration(string Address, string IdentityName)
		{
			FAddress = Address;
			FIdentityName = IdentityName;
		}
		public string Address
		{
			get { return FAddress; }
		}
		public string IdentityName
		{
			get { return FIdentityName; }
		}
	}
}
