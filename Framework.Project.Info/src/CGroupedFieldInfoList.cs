/*
 * An auto-loading list of grouped field entries, each tied to a field and optionally to a display
 * field, with lookups by name and by number. Fields and DisplayFields are created on first access,
 * with LoadFields and LoadDisplayFields as their load handlers. DisplayFields skips entries that
 * have no display field. OnClear empties both lists before the entries go. Copy rebuilds every
 * entry against a given field list.
 */
using System;
using Framework;
using Framework.Utils;

namespace Framework.Project.Info
{
  public class CGroupedFieldInfoList : CAutoLoadList<CGroupedFieldInfo>
  {
    public CGroupedFieldInfoList(): base()
    {
    }
    
    public CGroupedFieldInfoList(EventHandler OnLoadItems): base(OnLoadItems)
    {
    }

    public CGroupedFieldInfoList(CNoParamDelegate OwnerCallOnLoadItems): base(OwnerCallOnLoadItems)
    {
    }

    protected CFieldInfoList FFields = null;
    protected CFieldInfoList FDisplayFields = null;

    /// <summary>
    /// Compares names with CUtils.InvariantCompare; the first match in list order wins, and the
    /// result is null if nothing matches.
    /// </summary>
    public CGroupedFieldInfo this[string FieldName] 
    { 
      get 
      {
        foreach (CGroupedFieldInfo Info in this)
        {
          if (CUtils.InvariantCompare(Info.FieldInfo.Name, FieldName))
            return Info;
        }
        return null;
      } 
    }
      
    public CFieldInfoList Fields
    {
      get
      {
        if (FFields == null)
          FFields = new CFieldInfoList(LoadFields);
        return FFields;
      }
    }

    public CFieldInfoList DisplayFields
    {
      get
      {
        if (FDisplayFields == null)
          FDisplayFields = new CFieldInfoList(LoadDisplayFields);
        return FDisplayFields;
      }
    }
      
    /// <summary>
    /// Compares FieldInfo.No; the first match wins, and the result is null if nothing matches.
    /// </summary>
    public CGroupedFieldInfo GetByFieldNo(int FieldNo)
    {
      foreach (CGroupedFieldInfo Info in this)
      {
        if (Info.FieldInfo.No == FieldNo)
          return Info;
      }
      return null;
    }
   
    public CGroupedFieldInfo GetByDisplayFieldNo(int FieldNo)
    {
      foreach (CGroupedFieldInfo Info in this)
      {
        // The null check lets entries without a display field be skipped instead of failing.
        if (Info.DisplayFieldInfo != null && Info.DisplayFieldInfo.No == FieldNo)
          return Info;
      }
      return null;
    }

    protected override void OnClear()
    {
      ClearFields();
      ClearDisplayFields();
      base.OnClear();
    }

    protected void LoadFields(object Sender, EventArgs e)
    {
      try
      {
        // Clearing first stops a repeated load from duplicating fields. On error the list is
        // cleared again, so no partial list remains.
        ClearFields();
        foreach (CGroupedFieldInfo Info in this)
        {
          FFields.Add(Info.FieldInfo);
        }
      }
      catch (Exception E)
      {
        ClearFields();
        throw E;
      }
    
    }

    protected void LoadDisplayFields(object Sender, EventArgs e)
    {
      try
      {
        ClearDisplayFields();
        foreach (CGroupedFieldInfo Info in this)
        {
          if (Info.DisplayFieldInfo != null) FDisplayFields.Add(Info.DisplayFieldInfo);
        }
      }
      catch (Exception E)
      {
        ClearDisplayFields();
        throw E;
      }
    }

    public void ClearFields()
    {
      if (FFields != null) FFields.Clear();
    }

    public void ClearDisplayFields()
    {
      if (FDisplayFields != null) FDisplayFields.Clear();
    }

    /// <summary>
    /// Clears the target, then adds the result of each entry's Copy(Fields) in order, and returns
    /// the target.
    /// </summary>
    public CGroupedFieldInfoList CopyTo(CFieldInfoList Fields, CGroupedFieldInfoList Value)
    {
      Value.Clear();
      foreach (CGroupedFieldInfo Info in this)
      {
        Value.Add(Info.Copy(Fields));
      }
      return Value;
    }

    public CGroupedFieldInfoList Copy(CFieldInfoList Fields)
    {
      // The copy goes into a new list created without a load handler.
      return CopyTo(Fields, new CGroupedFieldInfoList());
    }
  }
}
