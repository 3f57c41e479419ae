 

/*
 * Holds a service address and an identity name, both fixed at construction and exposed read-only
 * through properties.
 */
namespace Framework.Project.Info.Loader.Wcf
{
  public class CWcfProjectLoaderConfiguration : CConfigurationBase
  {
    protected string FAddress = "";
    protected string FIdentityName = "";

    public CWcfProjectLoaderConfiguration(string Address, string IdentityName)
    {
      FAddress = Address;
      FIdentityName = IdentityName;
    }

    public string Address
    {
      get
      {
        return FAddress;
      }
    }

    public string IdentityName
    {
      get
      {
        return FIdentityName;
      }
    }
  }
}
