/*
 * A numbered list of field relation entries that also exposes three field lists derived from those
 * entries: the relationed fields of the entries that have one, the relation field of every entry,
 * and the modifiable subset of the relationed fields. Each derived list is created on first
 * access, and one of the Load* handlers is passed to it as its load handler, which refills it from
 * the current entries. OnClear empties all three before the entries go. Load loads the entries
 * first and then each derived list. The modifiable list reads RelationedFields, so it depends on
 * that list.
 */
using System;
using Framework;
using Framework.Utils;

namespace Framework.Project.Info
{
  public class CFieldRelationInfoList<T>: CNumberedObjectList<T>
    where T: CFieldRelationInfo
  {
    public CFieldRelationInfoList(): base()
    {
    }

    public CFieldRelationInfoList(EventHandler OnLoadItems): base(OnLoadItems)
    {
    }

    public CFieldRelationInfoList(CNoParamDelegate OwnerCallOnLoadItems): base(OwnerCallOnLoadItems)
    {
    }

    protected CFieldInfoList FRelationedFields = null;
    protected CFieldInfoList FRelationFields = null;
    protected CFieldInfoList FModifiableRelationedFields = null;

    /// <summary>
    /// Looks up an entry by its relationed field's name through CUtils.InvariantCompare and returns
    /// null when none matches.
    /// </summary>
    public T this[string RelationedFieldName] { get { return GetByRelationedFieldName(RelationedFieldName); } }

    public CFieldInfoList RelationedFields
    {
      get
      {
        // Created on first use with LoadRelationedFields as its handler, which rebuilds it from
        // this list's entries.
        if (FRelationedFields == null)
          FRelationedFields = new CFieldInfoList(LoadRelationedFields);
        // Runs on every access of RelationedFields, not only the first; the other two getters make
        // no such call.
        CallOnLoadItems();
        return FRelationedFields;
      }
    }

    public CFieldInfoList RelationFields
    {
      get
      {
        if (FRelationFields == null)
          FRelationFields = new CFieldInfoList(LoadRelationFields);
        return FRelationFields;
      }
    }

    public CFieldInfoList ModifiableRelationedFields
    {
      get 
      { 
        if (FModifiableRelationedFields == null)
          FModifiableRelationedFields = new CFieldInfoList(LoadModifiableRelationedFields);
        return FModifiableRelationedFields; 
      }
    }

    public CFieldInfoList VisualRelationedFields { get { return RelationedFields.VisualFields; } }

    public CFieldInfoList VisualRelationFields { get { return RelationFields.VisualFields; } }

    public CFieldInfoList VisibleRelationedFields { get { return RelationedFields.VisibleFields; } }

    public bool HasVisualRelationedField { get { return VisualRelationedFields.Count > 0; } }

    public bool HasVisualRelationField { get { return VisualRelationFields.Count > 0; } }

    public bool HasVisibleRelationedField { get { return VisibleRelationedFields.Count > 0; } }

    public T GetByRelationedFieldName(string FieldName)
    {
      foreach (T Info in this)
      {
        // Entries without a relationed field are skipped, so they can never match; the first match
        // in list order wins.
        if (Info.RelationedFieldInfo != null && CUtils.InvariantCompare(Info.RelationedFieldInfo.Name, FieldName)) 
          return Info;
      }
      return null;
    }

    public T GetByRelationFieldName(string FieldName)
    {
      foreach (T Info in this)
      {
        if (CUtils.InvariantCompare(Info.RelationFieldInfo.Name, FieldName)) 
          return Info;
      }
      return null;
    }

    /// <summary>
    /// The derived lists are emptied before the base clears the entries, so they keep no fields of
    /// removed entries.
    /// </summary>
    protected override void OnClear()
    {
      ClearRelationedFields();
      ClearRelationFields();
      ClearModifiableRelationedFields();
      base.OnClear();
    }

    /// <summary>
    /// The entries are loaded first, since every derived list is built from them.
    /// </summary>
    public override void Load()
    {
      base.Load();
      RelationedFields.Load();
      RelationFields.Load();
      ModifiableRelationedFields.Load();
    }

    protected void LoadRelationedFields(object Sender, EventArgs e)
    {
      try
      {
        // Clearing first stops a repeated load from adding duplicates. On failure the list is
        // cleared again, so it is left empty rather than half-filled.
        ClearRelationedFields();
        foreach (T Info in this)
        {
          if (Info.RelationedFieldInfo != null) FRelationedFields.Add(Info.RelationedFieldInfo);
        }
      }
      catch (Exception E)
      {
        ClearRelationedFields();
        throw E;
      }

    }

    protected void LoadRelationFields(object Sender, EventArgs e)
    {
      try
      {
        ClearRelationFields();
        foreach (T Info in this)
        {
          // Every entry contributes, so this list holds one field per entry, in entry order.
          FRelationFields.Add(Info.RelationFieldInfo);
        }
      }
      catch (Exception E)
      {
        ClearRelationFields();
        throw E;
      }

    }

    protected void LoadModifiableRelationedFields(object Sender, EventArgs e)
    {
      try
      {
        ClearModifiableRelationedFields();
        // Goes through the RelationedFields property, which creates that list if needed.
        foreach (CFieldInfo Info in RelationedFields)
        {
          if (Info.Modifiable) FModifiableRelationedFields.Add(Info);
        }
      }
      catch (Exception E)
      {
        ClearModifiableRelationedFields();
        throw E;
      }

    }

    public void ClearRelationedFields()
    {
      if (FRelationedFields != null) FRelationedFields.Clear();
    }

    public void ClearRelationFields()
    {
      if (FRelationFields != null) FRelationFields.Clear();
    }

    public void ClearModifiableRelationedFields()
    {
      if (FModifiableRelationedFields != null) FModifiableRelationedFields.Clear();
    }
  }
}
