/*
 * Collects the relation items of one owner and derives from them ten merged lists. Two of them
 * hold all field relations and all field selections of every item. The others are deduplicated
 * field lists: relationed, relation, source, target, filter-excluded, visual and visible fields.
 * Each merged list is created on first access with a matching Load* method as its load handler,
 * and that method clears the list and refills it by walking the items in order. Load loads the
 * items and then every merged list, OnClear empties both, and IsAllRelationedFieldsVisual caches a
 * flag derived from RelationedFields until the next clear.
 */
using System;
using System.Collections.Generic;
using Framework;
using Framework.Data;
using Framework.Utils;

namespace Framework.Project.Info
{
/*
' Class CObjectRelationItemInfoList
'
' Last Updated: 28.08.2007
*/

public class CObjectRelationItemInfoList : CNumberedObjectList<CObjectRelationItemInfo>
{
#region Members
protected CFieldRelationInfoList<CObjectRelationItemFieldRelationInfo> FFieldRelations = null;
protected CObjectRelationItemFieldSelectionInfoList FFieldSelections = null;
protected CFieldInfoList FRelationedFields = null; // Гибридное поле, в котором хранятся все поля отношений
protected CFieldInfoList FRelationFields = null; // Гибридное поле, в котором хранятся все поля связей
protected CFieldInfoList FSourceFields = null; // Гибридное поле, в котором хранятся все исходные поля выборки
protected CFieldInfoList FTargetFields = null; // Гибридное поле, в котором хранятся все целевые поля выборки
/// <summary>
/// Filled from each item's NotUseForSelectionFilterRelationedFields, with fields repeated across
/// items kept only once.
/// </summary>
protected CFieldInfoList FNotUseForSelectionFilterFields = null;

protected CFieldInfoList FVisualRelationedFields = null; // Гибридное поле, в котором хранятся все видимые связанные (зависимые) поля отношения
protected CFieldInfoList FVisualRelationFields = null; // Гибридное поле, в котором хранятся все видимые поля связей отношания
protected CFieldInfoList FVisibleRelationedFields = null; // Гибридное поле, в котором хранятся все видимые и доступные на печать связанные (зависимые) поля отношения
/// <summary>
/// Cached result of LoadIsAllRelationedFieldsVisual; it means something only while
/// IsAllRelationedFieldsVisualLoaded is true.
/// </summary>
protected bool FIsAllRelationedFieldsVisual = false;
/// <summary>
/// Set once the flag has been computed and reset by OnClear, so the scan over RelationedFields runs
/// at most once between clears.
/// </summary>
protected bool IsAllRelationedFieldsVisualLoaded = false;
#endregion Members

#region Constructors
public CObjectRelationItemInfoList() : base() { }
public CObjectRelationItemInfoList(EventHandler OnLoadItems) : base(OnLoadItems) { }
public CObjectRelationItemInfoList(CNoParamDelegate OwnerCallOnLoadItems) : base(OwnerCallOnLoadItems) { }
#endregion Constructors

#region Properties
/// <summary>
/// Each merged-list property below follows the same pattern: the backing field stays null until the
/// first read, which then creates the list with its Load* method as handler. The Clear* methods
/// rely on this to skip lists that were never used.
/// </summary>
public CFieldRelationInfoList<CObjectRelationItemFieldRelationInfo> FieldRelations
{
	get
	{
		if (FFieldRelations == null)
			FFieldRelations = new CFieldRelationInfoList<CObjectRelationItemFieldRelationInfo>(LoadFieldRelations);
		return FFieldRelations;
	}
}

public CObjectRelationItemFieldSelectionInfoList FieldSelections
{
	get
	{
		if (FFieldSelections == null)
			FFieldSelections = new CObjectRelationItemFieldSelectionInfoList(LoadFieldSelections);
		return FFieldSelections;
	}
}

public CFieldInfoList RelationedFields
{
	get
	{
		if (FRelationedFields == null)
			FRelationedFields = new CFieldInfoList(LoadRelationedFields);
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

public CFieldInfoList SourceFields
{
	get
	{
		if (FSourceFields == null)
			FSourceFields = new CFieldInfoList(LoadSourceFields);
		return FSourceFields;
	}
}

public CFieldInfoList TargetFields
{
	get
	{
		if (FTargetFields == null)
			FTargetFields = new CFieldInfoList(LoadTargetFields);
		return FTargetFields;
	}
}

public CFieldInfoList NotUseForSelectionFilterFields
{
	get
	{
		if (FNotUseForSelectionFilterFields == null)
			FNotUseForSelectionFilterFields = new CFieldInfoList(LoadNotUseForSelectionFilterFields);
		return FNotUseForSelectionFilterFields;
	}
}

public CFieldInfoList VisualRelationedFields
{
	get
	{
		if (FVisualRelationedFields == null)
			FVisualRelationedFields = new CFieldInfoList(LoadVisualRelationedFields);
		return FVisualRelationedFields;
	}
}

public CFieldInfoList VisualRelationFields
{
	get
	{
		if (FVisualRelationFields == null)
			FVisualRelationFields = new CFieldInfoList(LoadVisualRelationFields);
		return FVisualRelationFields;
	}
}

public CFieldInfoList VisibleRelationedFields
{
	get
	{
		if (FVisibleRelationedFields == null)
			FVisibleRelationedFields = new CFieldInfoList(LoadVisibleRelationedFields);
		return FVisibleRelationedFields;
	}
}

public Boolean IsAllRelationedFieldsVisual
{
	get
	{
		// The computation is handed to CProjectInfoHelper.CallThreadSafe together with
		// RelationedFields.SyncRoot, so reading this property also creates RelationedFields if it
		// did not exist yet.
		CProjectInfoHelper.CallThreadSafe(RelationedFields.SyncRoot, LoadIsAllRelationedFieldsVisual);
		return FIsAllRelationedFieldsVisual;
	}
}
#endregion Properties

#region Methods
/// <summary>
/// Hides the base indexer only to return the typed item; reads and writes go straight to the base
/// list.
/// </summary>
public new CObjectRelationItemInfo this[Int32 Index]
{
	get { return base[Index]; }
	set { base[Index] = value; }
}

/// <summary>
/// Linear scan that returns the first item whose FieldRelations has a relation with the given
/// relationed field name, storing that relation in RelationInfo. RelationInfo is overwritten for
/// every item checked, so on no match it ends as null, but on an empty list it keeps the caller's
/// value.
/// </summary>
public CObjectRelationItemInfo GetByFieldRelationsRelationedFieldName(String FieldName, ref CObjectRelationItemFieldRelationInfo RelationInfo) // not sync
{
	foreach (CObjectRelationItemInfo RelationItemInfo in this)
		if ((RelationInfo = RelationItemInfo.FieldRelations.GetByRelationedFieldName(FieldName)) != null) // not sync
			return RelationItemInfo;
	return null;
}

/// <summary>
/// Overload for callers that need only the item; the relation found is dropped.
/// </summary>
public CObjectRelationItemInfo GetByFieldRelationsRelationedFieldName(String FieldName) // not sync
{
	CObjectRelationItemFieldRelationInfo RelationInfo = null;
	return GetByFieldRelationsRelationedFieldName(FieldName, ref RelationInfo);
}

/// <summary>
/// Same scan as the relationed-name lookup, but matching on the relation field name in each item's
/// FieldRelations; RelationInfo follows the same rules.
/// </summary>
public CObjectRelationItemInfo GetByFieldRelationsRelationFieldName(String FieldName, ref CObjectRelationItemFieldRelationInfo RelationInfo) // not sync
{
	foreach (CObjectRelationItemInfo RelationItemInfo in this)
		if ((RelationInfo = RelationItemInfo.FieldRelations.GetByRelationFieldName(FieldName)) != null) // not sync
			return RelationItemInfo;
	return null;
}

public CObjectRelationItemInfo GetByFieldRelationsRelationFieldName(String FieldName) // not sync
{
	CObjectRelationItemFieldRelationInfo RelationInfo = null;
	return GetByFieldRelationsRelationFieldName(FieldName, ref RelationInfo);
}

/// <summary>
/// Finds the first item whose FieldSelections has the given source field name; SelectionInfo ends
/// null on no match, or unchanged if the list is empty.
/// </summary>
public CObjectRelationItemInfo GetByFieldSelectionsSourceFieldName(String FieldName, ref CObjectRelationItemFieldSelectionInfo SelectionInfo) // not sync
{
	foreach (CObjectRelationItemInfo RelationItemInfo in this)
		if ((SelectionInfo = RelationItemInfo.FieldSelections.GetBySourceFieldName(FieldName)) != null) // not sync
			return RelationItemInfo;
	return null;
}

public CObjectRelationItemInfo GetByFieldSelectionsSourceFieldName(String FieldName) // not sync
{
	CObjectRelationItemFieldSelectionInfo SelectionInfo = null;
	return GetByFieldSelectionsSourceFieldName(FieldName, ref SelectionInfo);
}

/// <summary>
/// Same as the source lookup, matching on the target field name instead.
/// </summary>
public CObjectRelationItemInfo GetByFieldSelectionsTargetFieldName(String FieldName, ref CObjectRelationItemFieldSelectionInfo SelectionInfo) // not sync
{
	foreach (CObjectRelationItemInfo RelationItemInfo in this)
		if ((SelectionInfo = RelationItemInfo.FieldSelections.GetByTargetFieldName(FieldName)) != null) // not sync
			return RelationItemInfo;
	return null;
}

public CObjectRelationItemInfo GetByFieldSelectionsTargetFieldName(String FieldName) // not sync
{
	CObjectRelationItemFieldSelectionInfo SelectionInfo = null;
	return GetByFieldSelectionsTargetFieldName(FieldName, ref SelectionInfo);
}

/// <summary>
/// True as soon as one item has a FirstValueSelectionType other than None; an empty list gives
/// false.
/// </summary>
public Boolean HasSelectFirstValue() // not sync
{
	foreach (CObjectRelationItemInfo ObjectRelationItemInfo in this)
		if (ObjectRelationItemInfo.FirstValueSelectionType != CFirstValueSelectionType.None)
			return true;
	return false;
}
#endregion Methods

#region Standard Methods
/// <summary>
/// Merged lists are emptied before the items they were built from, and the visual flag is marked
/// stale so the next read recomputes it. Only then does the base clear the list itself.
/// </summary>
protected override void OnClear()
{
	ClearFieldRelations();
	ClearFieldSelections();
	ClearRelationedFields();
	ClearRelationFields();
	ClearSourceFields();
	ClearTargetFields();
	ClearNotUseForSelectionFilterFields();
	ClearVisualRelationedFields();
	ClearVisualRelationFields();
	ClearVisibleRelationedFields();
	IsAllRelationedFieldsVisualLoaded = false;

	foreach (CObjectRelationItemInfo ObjectRelationInfo in List)
		ObjectRelationInfo.Clear();

	base.OnClear();
}

/// <summary>
/// Items are loaded before the merged lists because every merged list is built from the items' own
/// FieldRelations and FieldSelections. Reading each property here also creates any merged list not
/// yet accessed.
/// </summary>
public override void Load()
{
	base.Load();

	foreach (CObjectRelationItemInfo RelationItemInfo in this)
		RelationItemInfo.Load();

	FieldRelations.Load();
	FieldSelections.Load();
	RelationedFields.Load();
	RelationFields.Load();
	SourceFields.Load();
	TargetFields.Load();
	NotUseForSelectionFilterFields.Load();
	VisualRelationedFields.Load();
	VisualRelationFields.Load();
	VisibleRelationedFields.Load();
}

/// <summary>
/// Appends every relation of every item with Add, so unlike the field lists below nothing is
/// deduplicated. On any exception the partly filled list is cleared before rethrowing, so callers
/// never see a half-built list.
/// </summary>
protected void LoadFieldRelations(Object Sender, EventArgs e)
{
	try
	{
		ClearFieldRelations();
		foreach (CObjectRelationItemInfo ObjectRelationInfo in this)
			foreach (CObjectRelationItemFieldRelationInfo RelationInfo in ObjectRelationInfo.FieldRelations)
				FFieldRelations.Add(RelationInfo);
	}
	catch (Exception E)
	{
		ClearFieldRelations();
		throw E;
	}
}

/// <summary>
/// Same pattern as LoadFieldRelations, over each item's FieldSelections.
/// </summary>
protected void LoadFieldSelections(Object Sender, EventArgs e)
{
	try
	{
		ClearFieldSelections();
		foreach (CObjectRelationItemInfo ObjectRelationInfo in this)
			foreach (CObjectRelationItemFieldSelectionInfo SelectionInfo in ObjectRelationInfo.FieldSelections)
				FFieldSelections.Add(SelectionInfo);
	}
	catch (Exception E)
	{
		ClearFieldSelections();
		throw E;
	}
}

/// <summary>
/// Uses AddIfNotContains, so a field shared by several relations appears once. For example, if two
/// items both relate field X, FieldRelations holds two entries while RelationedFields holds X once.
/// </summary>
protected void LoadRelationedFields(Object Sender, EventArgs e)
{
	try
	{
		ClearRelationedFields();
		foreach (CObjectRelationItemInfo ObjectRelationInfo in this)
			foreach (CObjectRelationItemFieldRelationInfo FieldRelationInfo in ObjectRelationInfo.FieldRelations)
				FRelationedFields.AddIfNotContains(FieldRelationInfo.RelationedFieldInfo);
	}
	catch (Exception E)
	{
		ClearRelationedFields();
		throw E;
	}
}

/// <summary>
/// Gathers each relation's RelationFieldInfo, deduplicated, with the same clear-on-failure rule.
/// </summary>
protected void LoadRelationFields(Object Sender, EventArgs e)
{
	try
	{
		ClearRelationFields();
		foreach (CObjectRelationItemInfo ObjectRelationInfo in this)
			foreach (CObjectRelationItemFieldRelationInfo FieldRelationInfo in ObjectRelationInfo.FieldRelations)
				FRelationFields.AddIfNotContains(FieldRelationInfo.RelationFieldInfo);
	}
	catch (Exception E)
	{
		ClearRelationFields();
		throw E;
	}
}

/// <summary>
/// Source side of every field selection, deduplicated.
/// </summary>
protected void LoadSourceFields(Object Sender, EventArgs e)
{
	try
	{
		ClearSourceFields();
		foreach (CObjectRelationItemInfo ObjectRelationInfo in this)
			foreach (CObjectRelationItemFieldSelectionInfo FieldSelectionInfo in ObjectRelationInfo.FieldSelections)
				FSourceFields.AddIfNotContains(FieldSelectionInfo.SourceFieldInfo);
	}
	catch (Exception E)
	{
		ClearSourceFields();
		throw E;
	}
}

/// <summary>
/// Target side of every field selection, deduplicated.
/// </summary>
protected void LoadTargetFields(Object Sender, EventArgs e)
{
	try
	{
		ClearTargetFields();
		foreach (CObjectRelationItemInfo ObjectRelationInfo in this)
			foreach (CObjectRelationItemFieldSelectionInfo FieldSelectionInfo in ObjectRelationInfo.FieldSelections)
				FTargetFields.AddIfNotContains(FieldSelectionInfo.TargetFieldInfo);
	}
	catch (Exception E)
	{
		ClearTargetFields();
		throw E;
	}
}

/// <summary>
/// Merges whole per-item lists with AddRangeIfNotContains instead of walking relations one by one.
/// </summary>
protected void LoadNotUseForSelectionFilterFields(Object Sender, EventArgs e)
{
	try
	{
		ClearNotUseForSelectionFilterFields();
		foreach (CObjectRelationItemInfo ObjectRelationInfo in this)
			FNotUseForSelectionFilterFields.AddRangeIfNotContains(ObjectRelationInfo.NotUseForSelectionFilterRelationedFields);
	}
	catch (Exception E)
	{
		ClearNotUseForSelectionFilterFields();
		throw E;
	}
}

/// <summary>
/// Takes the already filtered VisualRelationedFields of each item's FieldRelations rather than
/// testing visibility here.
/// </summary>
protected void LoadVisualRelationedFields(Object Sender, EventArgs e)
{
	try
	{
		ClearVisualRelationedFields();
		foreach (CObjectRelationItemInfo ObjectRelationInfo in this)
			foreach (CFieldInfo FieldInfo in ObjectRelationInfo.FieldRelations.VisualRelationedFields)
				FVisualRelationedFields.AddIfNotContains(FieldInfo);
	}
	catch (Exception E)
	{
		ClearVisualRelationedFields();
		throw E;
	}
}

/// <summary>
/// Merges each item's VisualRelationFields, skipping fields already present from earlier items.
/// </summary>
protected void LoadVisualRelationFields(Object Sender, EventArgs e)
{
	try
	{
		ClearVisualRelationFields();
		foreach (CObjectRelationItemInfo ObjectRelationInfo in this)
			foreach (CFieldInfo FieldInfo in ObjectRelationInfo.FieldRelations.VisualRelationFields)
				FVisualRelationFields.AddIfNotContains(FieldInfo);
	}
	catch (Exception E)
	{
		ClearVisualRelationFields();
		throw E;
	}
}

/// <summary>
/// Merges each item's VisibleRelationedFields in the same deduplicated way.
/// </summary>
protected void LoadVisibleRelationedFields(Object Sender, EventArgs e)
{
	try
	{
		ClearVisibleRelationedFields();
		foreach (CObjectRelationItemInfo ObjectRelationInfo in this)
			foreach (CFieldInfo FieldInfo in ObjectRelationInfo.FieldRelations.VisibleRelationedFields)
				FVisibleRelationedFields.AddIfNotContains(FieldInfo);
	}
	catch (Exception E)
	{
		ClearVisibleRelationedFields();
		throw E;
	}
}

/// <summary>
/// Returns at once when already computed. Otherwise it starts from true and stops at the first
/// field whose Visual is false, so an empty RelationedFields yields true. For example, with A
/// visual and B not visual, the scan ends at B with false.
/// </summary>
public void LoadIsAllRelationedFieldsVisual(object Sender, EventArgs e)
{
	if (IsAllRelationedFieldsVisualLoaded)
		return;
	FIsAllRelationedFieldsVisual = true;
	foreach (CFieldInfo FieldInfo in RelationedFields)
	{
		if (!FieldInfo.Visual)
		{
			FIsAllRelationedFieldsVisual = false;
			break;
		}
	}
	IsAllRelationedFieldsVisualLoaded = true;
}
#endregion Standard Methods

#region Clear Methods
/// <summary>
/// Each Clear* method empties its list only if the list was created, so clearing never forces
/// creation of an unused list.
/// </summary>
public void ClearFieldRelations()
{
	if (FFieldRelations != null)
		FFieldRelations.Clear();
}
public void ClearFieldSelections()
{
	if (FFieldSelections != null)
		FFieldSelections.Clear();
}
public void ClearRelationedFields()
{
	if (FRelationedFields != null)
		FRelationedFields.Clear();
}
public void ClearRelationFields()
{
	if (FRelationFields != null)
		FRelationFields.Clear();
}
public void ClearSourceFields()
{
	if (FSourceFields != null)
		FSourceFields.Clear();
}
public void ClearTargetFields()
{
	if (FTargetFields != null)
		FTargetFields.Clear();
}
public void ClearNotUseForSelectionFilterFields()
{
	if (FNotUseForSelectionFilterFields != null)
		FNotUseForSelectionFilterFields.Clear();
}
public void ClearVisualRelationedFields()
{
	if (FVisualRelationedFields != null)
		FVisualRelationedFields.Clear();
}
public void ClearVisualRelationFields()
{
	if (FVisualRelationFields != null)
		FVisualRelationFields.Clear();
}
public void ClearVisibleRelationedFields()
{
	if (FVisibleRelationedFields != null)
		FVisibleRelationedFields.Clear();
}
#endregion Clear Methods
}

}
