/*
 * Extends the assignment info list with a typed reference to the numbered object the assignments
 * belong to. Only the ObjectInfo constructor or the property sets that reference; the other
 * constructors leave it null.
 */
using System;
using Framework.Serialization;
using Framework.Utils;

namespace Framework.Project.Info
{
  public class CFieldAssignmentInfoList<TObjectInfo, TAssignmentInfo> : CFieldAssignmentInfoList<TAssignmentInfo>
  where TObjectInfo : CNumberedObject
  where TAssignmentInfo : CFieldAssignmentInfo
  {
    /// <summary>
    /// Stays null until assigned; the property getter and setter store and return it without any
    /// check or side effect.
    /// </summary>
    protected TObjectInfo FObjectInfo = null;
    public CFieldAssignmentInfoList()
      : base()
    { }
    public CFieldAssignmentInfoList(TObjectInfo ObjectInfo)
      : base()
    {
      this.ObjectInfo = ObjectInfo;
    }
    public CFieldAssignmentInfoList(EventHandler OnLoadItems)
      : base(OnLoadItems)
    { }
    public CFieldAssignmentInfoList(CNoParamDelegate OwnerCallOnLoadItems)
      : base(OwnerCallOnLoadItems)
    { }

    public TObjectInfo ObjectInfo
    {
      get
      {
        return FObjectInfo;
      }
      set
      {
        FObjectInfo = value;
      }
    }
  }
}
