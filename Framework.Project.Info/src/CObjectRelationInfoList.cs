/*
 * Holds a data object's relations and gathers four combined views from each relation's Items:
 * field relations, field selections, related fields and target fields. Each view is built on first
 * access with a loader callback. Load loads the relations before those views, and OnClear empties
 * them. The lookup methods scan relations in list order and return the first match. The "Main"
 * variants follow relation chains recursively, and a depth counter stops the recursion after 100
 * nested calls.
 */
using System;
using Framework.Utils;
using Framework.Data;

namespace Framework.Project.Info
{
  public class CObjectRelationInfoList : CNumberedObjectList<CObjectRelationInfo>
  {
    /// <summary>
    /// Used in the error text of the depth guards and passed on by Copy as the new list's owner.
    /// </summary>
    public CDataObjectInfo Owner = null;
    protected CFieldRelationInfoList<CObjectRelationItemFieldRelationInfo> FFieldRelations = null;
    protected CObjectRelationItemFieldSelectionInfoList FFieldSelections = null;
    protected CFieldInfoList FRelationedFields = null;
    protected CFieldInfoList FTargetFields = null;

    /// <summary>
    /// The four views are created once and bound to this list's loaders. Those loaders write to the
    /// backing fields directly, which is safe because the handler exists only after its field has
    /// been assigned.
    /// </summary>
    public CFieldRelationInfoList<CObjectRelationItemFieldRelationInfo> FieldRelations { get { if (FFieldRelations == null) FFieldRelations = new CFieldRelationInfoList<CObjectRelationItemFieldRelationInfo>(new EventHandler(LoadFieldRelations)); return FFieldRelations; } }
    public CObjectRelationItemFieldSelectionInfoList FieldSelections { get { if (FFieldSelections == null) FFieldSelections = new CObjectRelationItemFieldSelectionInfoList(new EventHandler(LoadFieldSelections)); return FFieldSelections; } }
    public CFieldInfoList RelationedFields { get { if (FRelationedFields == null) FRelationedFields = new CFieldInfoList(new EventHandler(LoadRelationedFields)); return FRelationedFields; } }
    public CFieldInfoList TargetFields { get { if (FTargetFields == null) FTargetFields = new CFieldInfoList(new EventHandler(LoadTargetFields)); return FTargetFields; } }

    public CObjectRelationInfoList() : base() { }
    public CObjectRelationInfoList(CDataObjectInfo Owner, EventHandler OnLoadItems)
      : base(OnLoadItems)
    {
      this.Owner = Owner;
    }

    public CObjectRelationInfoList(CDataObjectInfo Owner) : this(Owner, null) { }

    /// <summary>
    /// Gives every relation a back-reference to this list; call it after relations are added
    /// outside Copy.
    /// </summary>
    public void SetObjectRelations()
    {
      foreach (CObjectRelationInfo ObjectRelationInfo in this)
        ObjectRelationInfo.ObjectRelations = this;
    }

    /// <summary>
    /// Matches by field name through each relation's Items, so a different field object with the
    /// same name also matches.
    /// </summary>
    public CObjectRelationInfo GetByFieldRelationsRelationedField(CFieldInfo FieldInfo)
    {
      foreach (CObjectRelationInfo IObjectRelationInfo in this)
      {
        if (IObjectRelationInfo.Items.GetByFieldRelationsRelationedFieldName(FieldInfo.Name) != null)
          return IObjectRelationInfo;
      }
      return null;
    }

    /// <summary>
    /// First pass: return the first relation whose matched field relation is Modifiable. If none
    /// qualifies, the second pass returns the first relation matching by name at all.
    /// </summary>
    public CObjectRelationInfo GetByFieldRelationsRelationedFieldForRealObjectRelation(CFieldInfo FieldInfo)
    {
      CObjectRelationItemFieldRelationInfo FieldRelationInfo = null;
      foreach (CObjectRelationInfo IObjectRelationInfo in this)
      {
        if (IObjectRelationInfo.Items.GetByFieldRelationsRelationedFieldName(FieldInfo.Name, ref FieldRelationInfo) != null &&
          FieldRelationInfo.Modifiable)
          return IObjectRelationInfo;
      }
      foreach (CObjectRelationInfo IObjectRelationInfo in this)
      {
        if (IObjectRelationInfo.Items.GetByFieldRelationsRelationedFieldName(FieldInfo.Name) != null)
          return IObjectRelationInfo;
      }
      return null;
    }

    /// <summary>
    /// Fields that are not visual yield null at every depth. Recursively, when the matched field
    /// relation's RelationedFieldInfo is visual, the search continues from that field. Otherwise
    /// the current relation is returned.
    /// </summary>
    public CObjectRelationInfo GetMainSourceByFieldRelationsRelationedField(CFieldInfo FieldInfo, bool Recursive, int Counter)
    {
      // Counter rises by one per nested call, so calls with Counter 0 through 100 run and a chain
      // that reaches 101, such as a cycle, throws instead of overflowing the stack.
      if (Counter > 100)
        throw new CProjectException("\"GetMainSourceByFieldRelationsRelationedField\" fonksiyonu içerisindeki içi içe çağırımlar sonlandırılamıyor !" + Environment.NewLine + Owner.GetIdentifierMessage());

      if (!FieldInfo.Visual) return null;

      CObjectRelationItemFieldRelationInfo FieldRelationInfo;
      foreach (CObjectRelationInfo IObjectRelationInfo in this)
      {
        FieldRelationInfo = null;
        if (IObjectRelationInfo.Items.GetByFieldRelationsRelationedFieldName(FieldInfo.Name, ref FieldRelationInfo) != null &&
          FieldRelationInfo != null)
        {
          if (Recursive && FieldRelationInfo.RelationedFieldInfo.Visual)
            return GetMainSourceByFieldRelationsRelationedField(FieldRelationInfo.RelationedFieldInfo, Recursive, Counter + 1);
          else
            return IObjectRelationInfo;
        }
      }
      return null;
    }

    public CObjectRelationInfo GetMainSourceByFieldRelationsRelationedField(CFieldInfo FieldInfo)
    {
      // Main follows the chain from depth 0. The plain variant below stops at the first matching
      // relation.
      return GetMainSourceByFieldRelationsRelationedField(FieldInfo, true, 0);
    }

    public CObjectRelationInfo GetSourceByFieldRelationsRelationedField(CFieldInfo FieldInfo)
    {
      return GetMainSourceByFieldRelationsRelationedField(FieldInfo, false, 0);
    }

    /// <summary>
    /// Works like the field-relation search but matches on field-selection target names. Recursion
    /// continues from the relation's first field relation, so a recursive call needs at least one
    /// field relation on the matched relation.
    /// </summary>
    public CObjectRelationInfo GetMainSourceByFieldSelectionsTargetField(CFieldInfo FieldInfo, bool Recursive, int Counter)
    {
      if (Counter > 100)
        throw new CProjectException("\"GetMainSourceByFieldSelectionsTargetField\" fonksiyonu içerisindeki içi içe çağırımlar sonlandırılamıyor !" + Environment.NewLine + Owner.GetIdentifierMessage());

      if (!FieldInfo.Visual) return null;

      CObjectRelationItemFieldSelectionInfo FieldSelectionInfo;
      foreach (CObjectRelationInfo IObjectRelationInfo in this)
      {
        FieldSelectionInfo = null;
        if (IObjectRelationInfo.Items.GetByFieldSelectionsTargetFieldName(FieldInfo.Name, ref FieldSelectionInfo) != null &&
          FieldSelectionInfo != null)
        {
          if (Recursive && IObjectRelationInfo.Items.FieldRelations[0].RelationedFieldInfo.Visual)
            return GetMainSourceByFieldSelectionsTargetField(IObjectRelationInfo.Items.FieldRelations[0].RelationedFieldInfo, Recursive, Counter + 1);
          else
            return IObjectRelationInfo;
        }
      }
      return null;
    }

    public CObjectRelationInfo GetMainSourceByFieldSelectionsTargetField(CFieldInfo FieldInfo)
    {
      return GetMainSourceByFieldSelectionsTargetField(FieldInfo, true, 0);
    }

    public CObjectRelationInfo GetSourceByFieldSelectionsTargetField(CFieldInfo FieldInfo)
    {
      return GetMainSourceByFieldSelectionsTargetField(FieldInfo, false, 0);
    }

    /// <summary>
    /// Empties the four views and each relation before the base clear, so no view keeps items that
    /// belong to cleared relations.
    /// </summary>
    protected override void OnClear()
    {
      ClearFieldRelations();
      ClearFieldSelections();
      ClearRelationedFields();
      ClearTargetFields();
      foreach (CObjectRelationInfo ObjectRelationInfo in this)
        ObjectRelationInfo.Clear();
      base.OnClear();
    }

    /// <summary>
    /// The copy keeps this list's loader callback and takes the new owner. Each relation is copied
    /// with the new list as its parent.
    /// </summary>
    public CObjectRelationInfoList Copy(CDataObjectInfo ObjectInfo)
    {
      var Result = new CObjectRelationInfoList(ObjectInfo, OnLoadItems);
      // Set before any Add, so the additions happen while the new list is marked as loading.
      Result.Loading = true;
      CObjectRelationInfo ObjectRelationInfo;
      foreach (var _ObjectRelationInfo in this)
      {
        ObjectRelationInfo = (_ObjectRelationInfo as CObjectRelationInfo);
        Result.Add(ObjectRelationInfo.Copy(Result));
      }
      return Result;
    }

    /// <summary>
    /// Relations load first so the four views are gathered from relations that are already loaded.
    /// </summary>
    public override void Load()
    {
      base.Load();
      foreach (var ObjectRelationInfo in this)
        ObjectRelationInfo.Load();
      FieldRelations.Load();
      FieldSelections.Load();
      RelationedFields.Load();
      TargetFields.Load();
    }

    /// <summary>
    /// Field relations are appended as found, and duplicates across relations are kept.
    /// </summary>
    protected void LoadFieldRelations(object Sender, EventArgs e)
    {
      try
      {
        ClearFieldRelations();
        foreach (var _ObjectRelationInfo in this)
        {
          var ObjectRelationInfo = (_ObjectRelationInfo as CObjectRelationInfo);
          foreach (var FieldRelationInfo in ObjectRelationInfo.Items.FieldRelations)
            FFieldRelations.Add(FieldRelationInfo);
        }
      }
      catch (Exception E)
      {
        // A failure clears the partly built list before rethrowing, so the view is either complete
        // or empty.
        ClearFieldRelations();
        throw E;
      }
    }

    protected void LoadFieldSelections(object Sender, EventArgs e)
    {
      try
      {
        ClearFieldSelections();
        foreach (var _ObjectRelationInfo in this)
        {
          var ObjectRelationInfo = (_ObjectRelationInfo as CObjectRelationInfo);
          foreach (var FieldSelectionInfo in ObjectRelationInfo.Items.FieldSelections)
            FFieldSelections.Add(FieldSelectionInfo);
        }
      }
      catch (Exception E)
      {
        ClearFieldSelections();
        throw E;
      }
    }

    protected void LoadRelationedFields(object Sender, EventArgs e)
    {
      try
      {
        ClearRelationedFields();
        foreach (var _ObjectRelationInfo in this)
        {
          var ObjectRelationInfo = (_ObjectRelationInfo as CObjectRelationInfo);
          foreach (var _IField in ObjectRelationInfo.Items.RelationedFields)
          {
            var IField = (_IField as CFieldInfo);
            // Unlike the relation and selection views, field views skip a field that is already
            // present, so each field appears once.
            if (FRelationedFields.IndexOf(IField) == -1)
              FRelationedFields.Add(IField);
          }
        }
      }
      catch (Exception E)
      {
        ClearRelationedFields();
        throw E;
      }
    }

    protected void LoadTargetFields(object Sender, EventArgs e)
    {
      try
      {
        ClearTargetFields();
        foreach (var _ObjectRelationInfo in this)
        {
          var ObjectRelationInfo = (_ObjectRelationInfo as CObjectRelationInfo);
          foreach (var _IField in ObjectRelationInfo.Items.TargetFields)
          {
            var IField = (_IField as CFieldInfo);
            if (FTargetFields.IndexOf(IField) == -1)
              FTargetFields.Add(IField);
          }
        }
      }
      catch (Exception E)
      {
        ClearTargetFields();
        throw E;
      }
    }

    public void ClearFieldRelations()
    {
      if (FFieldRelations != null) FFieldRelations.Clear();
    }

    public void ClearFieldSelections()
    {
      if (FFieldSelections != null) FFieldSelections.Clear();
    }

    public void ClearRelationedFields()
    {
      if (FRelationedFields != null) FRelationedFields.Clear();
    }

    public void ClearTargetFields()
    {
      if (FTargetFields != null) FTargetFields.Clear();
    }

  }
}
