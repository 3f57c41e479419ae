/*
 * Field relation type for part manager parts, closing the generic CFieldRelationInfo over a
 * relation list keyed by CPartManagerPartInfo; the second constructor passes the owning list to
 * the base.
 */
using Framework;
using Framework.Utils;
using Framework.Data;

namespace Framework.Project.Info
{
/*
' Class CPartManagerPartFieldRelationInfo
'
' Last Updated: 09.04.2008
*/

public class CPartManagerPartFieldRelationInfo : CFieldRelationInfo<CFieldRelationInfoList<CPartManagerPartInfo, CPartManagerPartFieldRelationInfo>>
{
#region Constructors
public CPartManagerPartFieldRelationInfo() : base() { }
public CPartManagerPartFieldRelationInfo(CFieldRelationInfoList<CPartManagerPartInfo, CPartManagerPartFieldRelationInfo> ObjectInfo) : base(ObjectInfo) { }
#endregion Constructors
}

}
