/*
 * Narrows the parent relation list to table relations. TableInfo is a typed alias of ObjectInfo,
 * the text form names both the table and its parent table, and the list supports copying with
 * entries rebuilt for the target.
 */
using System;
using Framework;
using Framework.Utils;

namespace Framework.Project.Info
{
  public class CParentTableFieldRelationInfoList: CParentObjectFieldRelationInfoList<CTableInfo, CParentTableFieldRelationInfo>
  {
    public CParentTableFieldRelationInfoList(): base()
    {
    }

    public CParentTableFieldRelationInfoList(CTableInfo TableInfo, EventHandler OnLoadItems): base(TableInfo, OnLoadItems)
    {
    }

    public CParentTableFieldRelationInfoList(CTableInfo TableInfo, CNoParamDelegate OwnerCallOnLoadItems): base(TableInfo, OwnerCallOnLoadItems)
    {
    }

    public CParentTableFieldRelationInfoList(CTableInfo TableInfo): base(TableInfo)
    {
    }
    
    public CTableInfo TableInfo
    {
      get { return ObjectInfo; }
      set { ObjectInfo = value; }
    }

    /// <summary>
    /// For a table whose text is "A" with a parent whose text is "B" this gives "A -&gt; B"; if
    /// either the table or its parent is missing, it falls back to the base text.
    /// </summary>
    public override string InternalToString()
    {
      if (TableInfo != null && TableInfo.ParentTableInfo != null)
        return String.Join(" -> ", new string[]{TableInfo.InternalToString(), TableInfo.ParentTableInfo.InternalToString()});
      return base.InternalToString();
    }

    /// <summary>
    /// Sets the target's table before clearing and refilling it, and passes the target list to each
    /// entry's Copy.
    /// </summary>
    public CParentTableFieldRelationInfoList CopyTo(CParentTableFieldRelationInfoList Value)
    {
      Value.TableInfo = TableInfo;
      Value.Clear();
      foreach (CParentTableFieldRelationInfo Info in this)
      {
        Value.Add(Info.Copy(Value));
      }
      return Value;
    }

    public CParentTableFieldRelationInfoList Copy()
    {
      // The new list receives this list's table up front and has no load handler.
      return CopyTo(new CParentTableFieldRelationInfoList(this.TableInfo));
    }
  }
}
