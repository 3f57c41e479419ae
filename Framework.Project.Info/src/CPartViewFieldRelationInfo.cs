/*
 * A field relation for part views whose owner is a CFieldRelationInfoList<CPartViewInfo,
 * CPartViewFieldRelationInfo>; both constructors only call the base.
 */
using Framework;
using Framework.Utils;

namespace Framework.Project.Info
{
  public class CPartViewFieldRelationInfo : CFieldRelationInfo<CFieldRelationInfoList<CPartViewInfo, CPartViewFieldRelationInfo>>
  {
    public CPartViewFieldRelationInfo(): base()
    {
    }

    public CPartViewFieldRelationInfo(CFieldRelationInfoList<CPartViewInfo, CPartViewFieldRelationInfo> ObjectInfo): base(ObjectInfo)
    {
    }
  }
}
