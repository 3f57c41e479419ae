/*
 * Adds an owning object of type TObjectInfo to the field relation list; it is set through the
 * constructors or the ObjectInfo property.
 */
using System;
using Framework;
using Framework.Utils;

namespace Framework.Project.Info
{
  public class CParentObjectFieldRelationInfoList<TObjectInfo, TRelationInfo>: CFieldRelationInfoList<TRelationInfo>
    where TObjectInfo: CExplanationedObject
    where TRelationInfo: CFieldRelationInfo
  {
    public CParentObjectFieldRelationInfoList(): base()
    {
    }

    public CParentObjectFieldRelationInfoList(TObjectInfo ObjectInfo, EventHandler OnLoadItems): base(OnLoadItems)
    {
      this.ObjectInfo = ObjectInfo;
    }

    public CParentObjectFieldRelationInfoList(TObjectInfo ObjectInfo, CNoParamDelegate OwnerCallOnLoadItems): base(OwnerCallOnLoadItems)
    {
      this.ObjectInfo = ObjectInfo;
    }

    /// <summary>
    /// The cast to EventHandler selects the handler overload, because a bare null would fit both
    /// two-argument constructors.
    /// </summary>
    public CParentObjectFieldRelationInfoList(TObjectInfo ObjectInfo): this(ObjectInfo, (EventHandler)null)
    {
    }

    /// <summary>
    /// Stays at its default, null for this class constraint, when the parameterless constructor is
    /// used.
    /// </summary>
    protected TObjectInfo FObjectInfo = default(TObjectInfo);

    public TObjectInfo ObjectInfo
    {
      get { return FObjectInfo; }
      set { FObjectInfo = value; }
    }
  }
}
