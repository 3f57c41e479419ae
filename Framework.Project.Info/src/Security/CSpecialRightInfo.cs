/*
 * A special right is a parameter item plus a right type that defaults to User. CopyTo hands the
 * shared parameter-item state to the inherited three-argument CopyTo, passing null as the middle
 * argument, and then copies the right type.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using Framework.Utils;
using Framework.Serialization;

namespace Framework.Project.Info.Security {
  public class CSpecialRightInfo: CParameterItemInfo {
    protected CSpecialRightType FRightType = CSpecialRightType.User;

    public CSpecialRightType RightType {
      get { return FRightType; }
      set { FRightType = value; }
    }

    public CSpecialRightInfo Copy(CParameterInfo ParameterInfo) {
      return CopyTo(ParameterInfo, new CSpecialRightInfo());
    }
    
    public CSpecialRightInfo CopyTo(CParameterInfo ParameterInfo, CSpecialRightInfo Value) {
      CopyTo(ParameterInfo, null, Value);
      Value.RightType = RightType;
      return Value;
    }
  }
}
