/*
 * Names a group of parameter items within a parameter definition and tracks its position in that
 * definition's Groups. Copying relinks items by index so the copy points at the target
 * definition's own items.
 */
using System;
using System.Xml.Serialization;
using Framework.Utils;

namespace Framework.Project.Info
{
  public class CParameterGroupInfo : CExplanationedObject
  {
    protected CParameterInfo FParameterInfo = null;
    [XmlIgnore]
    public CParameterInfo ParameterInfo
    {
      get { return FParameterInfo; }
      set { FParameterInfo = value; }
    }

    protected CNamedObjectList<CParameterItemInfo> FItems = null;
    public CNamedObjectList<CParameterItemInfo> Items
    {
      get { return FItems; }
    }

    /// <summary>
    /// Requires ParameterInfo to be set and returns -1 if this group is not in its Groups.
    /// </summary>
    public int Index
    {
      get 
      {
        return ParameterInfo.Groups.IndexOf(this);
      }
    }

    public CParameterGroupInfo()
      : base()
    {
      FItems = new CNamedObjectList<CParameterItemInfo>();
    }

    public CParameterGroupInfo(CParameterInfo ParameterInfo, string Name, string Caption)
      : this()
    {
      this.ParameterInfo = ParameterInfo;
      this.Name = Name;
      this.CulturalCaptions.Value = Caption;
    }

    public CParameterGroupInfo(CParameterInfo ParameterInfo)
      : this(ParameterInfo, "", "")
    {
    }

    public void Remove()
    {
      ParameterInfo.Groups.Remove(this);
    }

    public CParameterGroupInfo Copy(CParameterInfo ParameterInfo)
    {
      return CopyTo(ParameterInfo, new CParameterGroupInfo());
    }

    public CParameterGroupInfo Copy()
    {
      return Copy(ParameterInfo);
    }

    /// <summary>
    /// Items in the copy are cleared. For each source item, the item at the same Index in the
    /// target ParameterInfo then gets the copy as its GroupInfo, so the target definition needs
    /// items at those positions.
    /// </summary>
    public CParameterGroupInfo CopyTo(CParameterInfo ParameterInfo, CParameterGroupInfo Value)
    {
      base.CopyTo(Value);
      Value.ParameterInfo = ParameterInfo;
      Value.Items.Clear();
      foreach (var ParameterItemInfo in Items)
        Value.ParameterInfo[ParameterItemInfo.Index].GroupInfo = Value;
      return Value;
    }

    public CParameterGroupInfo CopyTo(CParameterGroupInfo Value)
    {
      return CopyTo(ParameterInfo, Value);
    }

  }
}
