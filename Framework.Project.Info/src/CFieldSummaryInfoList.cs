/*
 * A numbered list of field summary entries, each pairing a field with a summary field. Two field
 * lists, created on first access, collect those two sides in entry order: LoadFields and
 * LoadSummaryFields are handed to their constructors and fill them. OnClear empties both before
 * the entries are cleared. Load loads the list and then each entry in turn.
 */
using System;
using Framework;
using Framework.Utils;

namespace Framework.Project.Info
{
  public class CFieldSummaryInfoList: CNumberedObjectList<CFieldSummaryInfo>
  {
    public CFieldSummaryInfoList(): base()
    {
    }

    public CFieldSummaryInfoList(EventHandler OnLoadItems): base(OnLoadItems)
    {
    }

    public CFieldSummaryInfoList(CNoParamDelegate OwnerCallOnLoadItems): base(OwnerCallOnLoadItems)
    {
    }

    protected CFieldInfoList FFields = null;
    protected CFieldInfoList FSummaryFields = null;

    public CFieldInfoList Fields
    {
      get
      {
        if (FFields == null)
          FFields = new CFieldInfoList(LoadFields);
        return FFields;
      }
    }

    public CFieldInfoList SummaryFields
    {
      get
      {
        if (FSummaryFields == null)
          FSummaryFields = new CFieldInfoList(LoadSummaryFields);
        return FSummaryFields;
      }
    }

    /// <summary>
    /// Matches by reference, not by name, so an equal but separate field info is not found; returns
    /// null when none matches.
    /// </summary>
    public CFieldSummaryInfo GetByFieldInfo(CFieldInfo FieldInfo)
    {
      foreach (CFieldSummaryInfo Info in this)
      {
        if (object.ReferenceEquals(Info.FieldInfo, FieldInfo))
          return Info;
      }
      return null;
    }

    public CFieldSummaryInfo GetBySummaryFieldInfo(CFieldInfo FieldInfo)
    {
      foreach (CFieldSummaryInfo Info in this)
      {
        if (object.ReferenceEquals(Info.SummaryFieldInfo, FieldInfo))
          return Info;
      }
      return null;
    }
  
    /// <summary>
    /// Each entry's own Load runs after the base load has filled the list.
    /// </summary>
    public override void Load()     
    {
      base.Load();
      foreach (CFieldSummaryInfo Info in this)
      {
        Info.Load();
      }
    }

    /// <summary>
    /// Appends one field per entry, in entry order, without clearing FFields first.
    /// </summary>
    protected void LoadFields(object Sender, EventArgs e)
    {
      foreach (CFieldSummaryInfo Info in this)
      {
        FFields.Add(Info.FieldInfo);
      }
    }
    
    protected void LoadSummaryFields(object Sender, EventArgs e)
    {
      foreach (CFieldSummaryInfo Info in this)
      {
        FSummaryFields.Add(Info.SummaryFieldInfo);
      }
    }

    public void ClearFields()
    {
      if (FFields != null) FFields.Clear();
    }

    public void ClearSummaryFields()
    {
      if (FSummaryFields != null) FSummaryFields.Clear();
    }

    protected override void OnClear()
    {
      ClearFields();
      ClearSummaryFields();
      base.OnClear();
    }
  }
}
