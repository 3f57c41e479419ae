using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.IO;

using Framework.Project.Info;
using Framework.Project.Data;
using Framework.Globalization;
using Framework.Data;
using Framework.Utils;
using Framework.IO;

namespace Framework.Project.Common
{
	/// <summary>
	/// Pre-defines some values and provides helper methods for project.
	/// </summary>
	public static class CProjectHelper
	{
		#region Constants & Settings

		/// <summary>
		/// Prefix of the embedded image resource names.
		/// </summary>
		public const string ImageResourcePrefix = "Framework.Project.Common.Resources.";
		public const string TableImage = ImageResourcePrefix + "table.png";
		public const string TableImage_Disabled = ImageResourcePrefix + "table_Disabled.png";
		public const string ViewImage = ImageResourcePrefix + "table_view.png";
		public const string ViewImage_Disabled = ImageResourcePrefix + "table_view_Disabled.png";
		public const string PartImage = ImageResourcePrefix + "text_code.png";
		public const string PartImage_Disabled = ImageResourcePrefix + "text_code_Disabled.png";
		public const string ReportImage = ImageResourcePrefix + "BO_Reports.png";
		public const string ReportImage_Disabled = ImageResourcePrefix + "BO_Reports_Disabled.png";
		public const string CommandImage = ImageResourcePrefix + "events16x16.png";
		public const string CommandImage_Disabled = ImageResourcePrefix + "events16x16_Disabled.png";
		public const string ChildObjectImage = ImageResourcePrefix + "component.png";
		public const string ChildObjectImage_Disabled = ImageResourcePrefix + "component_Disabled.png";
		public const string FormImage = ImageResourcePrefix + "Form.png";
		public const string FormImage_Disabled = ImageResourcePrefix + "Form_Disabled.png";
		public const string CategoryImage = ImageResourcePrefix + "Category.png";
		public const string CategoryImage_Disabled = ImageResourcePrefix + "Category_Disabled.png";
		public const string UnknownImage = ImageResourcePrefix + "BO_Unknown.png";
		public const string UnknownImage_Disabled = ImageResourcePrefix + "BO_Unknown_Disabled.png";

		/// <summary>
		/// Property name of the filter part.
		/// </summary>
		public const string FilterPartPropertyName = "FilterPart";

		/// <summary>
		/// Row state filter containing both current and original rows.
		/// </summary>
		public const DataViewRowState CurrentAndOriginalRows = DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent | DataViewRowState.ModifiedOriginal;

		/// <summary>
		/// Maximum restriction item count.
		/// </summary>
		public static int MaxRestrictionItemCount = 20;

		/// <summary>
		/// True if part modification should be checked for modified interactive buttons.
		/// </summary>
		public static bool CheckPartModifiedForModifiedInteractiveButtons = true;

		/// <summary>
		/// System user name.
		/// </summary>
		public static string SystemUserName = "sa";

		#endregion

		#region CProjectHelper()

		/// <summary>
		/// Initializes project helper.
		/// </summary>
		/// <param name="Platform">Project platform.</param>
		public static void Initialize(CProjectPlatform Platform)
		{
			// The platform is set before script initialization, which may rely on it.
			CProjectAdapterBase.Platform = Platform;
			CCommonScriptHelper.Initialize();
		}

		#endregion

		#region HasRecordInfo(Table)

		/// <summary>
		/// Gets a value that is true if given 'Table' has record info fields.
		/// </summary>
		/// <param name="Table">Data table to be checked.</param>
		/// <returns>True if has record info fields.</returns>
		public static bool HasRecordInfo(DataTable Table)
		{
			// All five record info columns must be present; a table with only some of them counts
			// as having none.
			return
				Table.Columns[CProjectInfoHelper.RowIDField.Name] != null &&
				Table.Columns[CProjectInfoHelper.RowAddDateTimeField.Name] != null &&
				Table.Columns[CProjectInfoHelper.RowAddUserNoField.Name] != null &&
				Table.Columns[CProjectInfoHelper.RowEditDateTimeField.Name] != null &&
				Table.Columns[CProjectInfoHelper.RowEditUserNoField.Name] != null;
		}

		#endregion

		#region Filter & DefaultValue Creation, Concatenation

		#region CreateFilterAndDefaultValue(Filter, DefaultValues, Field, Value)

		/// <summary>
		/// Creates filter item with given 'FieldInfo' and 'Value' in
		/// 'Filter' and default value item in 'DefaultValues' only if
		/// there is no filter and default value for that field in
		/// filter and default values.
		/// </summary>
		/// <param name="Filter">Condition info contains filter items.</param>
		/// <param name="DefaultValues">Field value list contains default value items.</param>
		/// <param name="FieldInfo">Field that is wanted to be filtered.</param>
		/// <param name="Value">Filter and default value.</param>
		public static void CreateFilterAndDefaultValue(CConditionInfo Filter, CFieldValueList DefaultValues, CFieldInfo FieldInfo, object Value)
		{
			// An existing filter item on the field is kept and never duplicated, while a default
			// value is created or overwritten below.
			if (CUtils.IsNullOrEmpty(Filter.GetByFieldName(FieldInfo.Name)))
				CConditionItemInfo.Create(Filter, FieldInfo, Value);
			if (DefaultValues != null)
			{
				CFieldValue FieldValue = DefaultValues[FieldInfo.Name];
				if (FieldValue == null)
				{
					FieldValue = new CFieldValue(FieldInfo, Value);
					DefaultValues.Add(FieldValue);
				}
				else
					FieldValue.Value = Value;
			}
		}

		#endregion

		#region CreateCompanyPeriodFilterAndDefaultValue(ProjectAdapter, TableInfo, InheritedObjectInfo, Filter, DefaultValues)

		/// <summary>
		/// Creates filter and default value with company & period info
		/// fields if given 'TableInfo' has company & period fields.
		/// Company & Period info isn't applied if Empty Company or
		/// Period is selected.
		/// </summary>
		/// <param name="ProjectAdapter">Project adapter.</param>
		/// <param name="TableInfo">Table info to create filter and default value.</param>
		/// <param name="InheritedObjectInfo">Inherited data object info to create filter and default value.</param>
		/// <param name="Filter">Condition info contains filter items.</param>
		/// <param name="DefaultValues">Field value list contains default value items.</param>
		public static void CreateCompanyPeriodFilterAndDefaultValue(CProjectAdapterBase ProjectAdapter, CTableInfo TableInfo, CDataObjectInfo InheritedObjectInfo, CConditionInfo Filter, CFieldValueList DefaultValues)
		{
			// Company applies only when the adapter uses companies and the table has a company
			// field. If an inherited object is given, it must also expose a field of the same
			// name, and that field is filtered instead of the table's own.
			if (ProjectAdapter.UsingCompany && TableInfo.CompanyField != null && (InheritedObjectInfo == null || (InheritedObjectInfo != null && InheritedObjectInfo[TableInfo.CompanyField.Name] != null)))
				CreateFilterAndDefaultValue(Filter, DefaultValues, InheritedObjectInfo != null ? InheritedObjectInfo[TableInfo.CompanyField.Name] : TableInfo.CompanyField, ProjectAdapter.CompanyInfo.No);
			// Period applies only when the selected period number is not zero, so choosing the
			// empty period leaves the data unfiltered by period.
			if (ProjectAdapter.PeriodInfo.No != 0 && TableInfo.PeriodField != null && (InheritedObjectInfo == null || (InheritedObjectInfo != null && InheritedObjectInfo[TableInfo.PeriodField.Name] != null)))
				CreateFilterAndDefaultValue(Filter, DefaultValues, InheritedObjectInfo != null ? InheritedObjectInfo[TableInfo.PeriodField.Name] : TableInfo.PeriodField, ProjectAdapter.PeriodInfo.No);
		}

		#endregion

		#region CreateCompanyPeriodFilterAndDefaultValue(ProjectAdapter, ObjectInfo, InheritedObjectInfo, Filter, DefaultValues)

		/// <summary>
		/// Creates filter and default value with company & period info
		/// fields if given 'ObjectInfo' has company & period fields.
		/// Company & Period info isn't applied if Empty Company or
		/// Period is selected.
		/// </summary>
		/// <param name="ProjectAdapter">Project adapter.</param>
		/// <param name="ObjectInfo">Data object info to create filter and default value.</param>
		/// <param name="InheritedObjectInfo">Inherited data object info to create filter and default value.</param>
		/// <param name="Filter">Condition info contains filter items.</param>
		/// <param name="DefaultValues">Field value list contains default value items.</param>
		public static void CreateCompanyPeriodFilterAndDefaultValue(CProjectAdapterBase ProjectAdapter, CDataObjectInfo ObjectInfo, CDataObjectInfo InheritedObjectInfo, CConditionInfo Filter, CFieldValueList DefaultValues)
		{
			// Views and part managers recurse into their derived object, passing along the
			// outermost object as the inherited one. For example, a managed view over a table
			// resolves to the table's company field but filters on the view's field of the same
			// name.
			if (ObjectInfo is CTableInfo)
				CreateCompanyPeriodFilterAndDefaultValue(ProjectAdapter, ObjectInfo as CTableInfo, InheritedObjectInfo, Filter, DefaultValues);
			else
			if (ObjectInfo is CManagedViewInfo)
				CreateCompanyPeriodFilterAndDefaultValue(ProjectAdapter, ((ObjectInfo as CManagedViewInfo).DerivedObjectInfo), InheritedObjectInfo != null ? InheritedObjectInfo : ObjectInfo, Filter, DefaultValues);
			else
			if (ObjectInfo is CPartManagerInfo)
				CreateCompanyPeriodFilterAndDefaultValue(ProjectAdapter, ((ObjectInfo as CPartManagerInfo).DerivedObjectInfo), InheritedObjectInfo != null ? InheritedObjectInfo : ObjectInfo, Filter, DefaultValues);
		}

		/// <summary>
		/// Creates filter and default value with company & period info
		/// fields if given 'ObjectInfo' has company & period fields.
		/// Company & Period info isn't applied if Empty Company or
		/// Period is selected.
		/// </summary>
		/// <param name="ProjectAdapter">Project adapter.</param>
		/// <param name="ObjectInfo">Data object info to create filter and default value.</param>
		/// <param name="Filter">Condition info contains filter items.</param>
		/// <param name="DefaultValues">Field value list contains default value items.</param>
		public static void CreateCompanyPeriodFilterAndDefaultValue(CProjectAdapterBase ProjectAdapter, CDataObjectInfo ObjectInfo, CConditionInfo Filter, CFieldValueList DefaultValues)
		{
			CreateCompanyPeriodFilterAndDefaultValue(ProjectAdapter, ObjectInfo, null, Filter, DefaultValues);
		}

		#endregion

		#region CreateProjectNoFilterItemAndDefaultValue(ProjectAdapter, ProjectInfo, ObjectInfo, Fields, Filter, DefaultValues, ProjectNo)

		/// <summary>
		/// Creates project no filter and default value item if given
		/// 'ProjectNo' is different than zero and 'ProjectInfo' is
		/// designer project, the table 'ObjectInfo' is not 'Projects'
		/// and 'Fields' has 'ProjectNo' field.
		/// </summary>
		/// <param name="ProjectAdapter">Project adapter.</param>
		/// <param name="ProjectInfo">Project info which is adapted to project adapter.</param>
		/// <param name="ObjectInfo">Object info to create filter and default value.</param>
		/// <param name="Fields">Field list to create filter and default value.</param>
		/// <param name="Filter">Condition info contains filter items.</param>
		/// <param name="DefaultValues">Field value list contains default value items.</param>
		/// <param name="ProjectNo">Project no to create filter and default value.</param>
		/// <returns>True if filter and default value created.</returns>
		public static bool CreateProjectNoFilterItemAndDefaultValue(CProjectAdapterBase ProjectAdapter, CProjectInfo ProjectInfo, CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter, CFieldValueList DefaultValues, int ProjectNo)
		{
			// Only plain tables take a project number filter; views and parts return false at
			// once.
			if (!(ObjectInfo is CTableInfo))
				return false;
			// A zero project number falls back to the application's designer project number; if
			// that is also zero nothing is created.
			if (ProjectNo == 0)
				ProjectNo = ProjectAdapter.Application.DesignerProjectNo;
			CFieldInfo ProjectNoFieldInfo = Fields["ProjectNo"];
			// This only applies when working on the designer project, the field list has a
			// ProjectNo field, and the object is not the Projects table itself, which carries the
			// project numbers.
			if (ProjectNo != 0 && ProjectInfo == ProjectAdapter.DesignerProjectInfo && ProjectNoFieldInfo != null && !CUtils.InvariantCompare(ObjectInfo.Name, "Projects"))
			{
				// An existing ProjectNo filter is kept, so a caller-supplied project filter
				// overrides this default.
				if (CUtils.IsNullOrEmpty(Filter.GetByFieldInfo(ProjectNoFieldInfo)))
					CConditionItemInfo.Create(Filter, ProjectNoFieldInfo, ProjectNo);
				// Unlike CreateFilterAndDefaultValue, an existing ProjectNo default is never
				// overwritten here.
				if (DefaultValues != null && DefaultValues[ProjectNoFieldInfo.Name] == null)
					DefaultValues.Add(new CFieldValue(ProjectNoFieldInfo, ProjectNo));
				return true;
			}
			return false;
		}

		/// <summary>
		/// Creates project no filter and default value item if given
		/// 'ProjectInfo' is designer project, the table 'ObjectInfo'
		/// is not 'Projects' and 'Fields' has 'ProjectNo' field.
		/// </summary>
		/// <param name="ProjectAdapter">Project adapter.</param>
		/// <param name="ProjectInfo">Project info which is adapted to project adapter.</param>
		/// <param name="ObjectInfo">Object info to create filter and default value.</param>
		/// <param name="Fields">Field list to create filter and default value.</param>
		/// <param name="Filter">Condition info contains filter items.</param>
		/// <param name="DefaultValues">Field value list contains default value items.</param>
		/// <returns>True if filter and default value created.</returns>
		public static bool CreateProjectNoFilterItemAndDefaultValue(CProjectAdapterBase ProjectAdapter, CProjectInfo ProjectInfo, CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter, CFieldValueList DefaultValues)
		{
			return CreateProjectNoFilterItemAndDefaultValue(ProjectAdapter, ProjectInfo, ObjectInfo, Fields, Filter, DefaultValues, 0);
		}

		#endregion

		#region CreateRequiredFilterItemsAndDefaultValues(ProjectAdapter, ProjectInfo, ObjectInfo, Fields, Filter, DefaultValues, ProjectNo)

		/// <summary>
		/// Creates filter items and default value items using
		/// 'CreateCompanyPeriodFilterAndDefaultValue' and
		/// 'CreateProjectNoFilterItemAndDefaultValue' methods.
		/// </summary>
		/// <param name="ProjectAdapter">Project adapter.</param>
		/// <param name="ProjectInfo">Project info which is adapted to project adapter.</param>
		/// <param name="ObjectInfo">Object info to create filter and default value.</param>
		/// <param name="Fields">Field list to create filter and default value.</param>
		/// <param name="Filter">Condition info contains filter items.</param>
		/// <param name="DefaultValues">Field value list contains default value items.</param>
		/// <param name="ProjectNo">Project no to create filter and default value.</param>
		public static void CreateRequiredFilterItemsAndDefaultValues(CProjectAdapterBase ProjectAdapter, CProjectInfo ProjectInfo, CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter, CFieldValueList DefaultValues, int ProjectNo)
		{
			// Company and period are applied before the project number; both steps skip fields
			// already filtered, so a filter the caller set beforehand is always kept.
			CreateCompanyPeriodFilterAndDefaultValue(ProjectAdapter, ObjectInfo, Filter, DefaultValues);
			CreateProjectNoFilterItemAndDefaultValue(ProjectAdapter, ProjectInfo, ObjectInfo, Fields, Filter, DefaultValues, ProjectNo);
		}

		/// <summary>
		/// Creates filter items and default value items using
		/// 'CreateCompanyPeriodFilterAndDefaultValue' and
		/// 'CreateProjectNoFilterItemAndDefaultValue' methods.
		/// </summary>
		/// <param name="ProjectAdapter">Project adapter.</param>
		/// <param name="ProjectInfo">Project info which is adapted to project adapter.</param>
		/// <param name="ObjectInfo">Object info to create filter and default value.</param>
		/// <param name="Fields">Field list to create filter and default value.</param>
		/// <param name="Filter">Condition info contains filter items.</param>
		/// <param name="DefaultValues">Field value list contains default value items.</param>
		public static void CreateRequiredFilterItemsAndDefaultValues(CProjectAdapterBase ProjectAdapter, CProjectInfo ProjectInfo, CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter, CFieldValueList DefaultValues)
		{
			CreateRequiredFilterItemsAndDefaultValues(ProjectAdapter, ProjectInfo, ObjectInfo, Fields, Filter, DefaultValues, 0);
		}

		#endregion

		#region Unique Selection

		#region CreateUniqueSelectionFilterItems(RelationItemInfo, Filter, View, Row)

		/// <summary>
		/// Creates unique selection filter items for given
		/// 'RelationItemInfo'. Unique items (related itemsinside
		/// 'View') are found inside the owner part object info and
		/// its managed-unmanaged ... views.
		/// </summary>
		/// <param name="RelationItemInfo">Object relation item contains unique selection info.</param>
		/// <param name="Filter">Condition info contains filter items</param>
		/// <param name="View">Data objects contains selection info.</param>
		/// <param name="Row">A related item is not created if equals to this row.</param>
		public static void CreateUniqueSelectionFilterItems(CObjectRelationItemInfo RelationItemInfo, CConditionInfo Filter, DataView View, DataRow Row)
		{
			// Rows are copied from the view, so only rows visible under its current filter and row
			// state are taken into account.
			List<DataRow> Items = new List<DataRow>();
			foreach (DataRowView RowView in View)
				Items.Add(RowView.Row);
			CreateUniqueSelectionFilterItems(RelationItemInfo, Filter, View.Table, Items, Row);
		}

		#endregion

		#region CreateUniqueSelectionFilterItems(RelationItemInfo, Filter, Table, Items, Row)

		/// <summary>
		/// Creates unique selection filter items for given
		/// 'RelationItemInfo'. Unique items (related items inside
		/// 'Items') are found inside the owner part object info and
		/// its managed-unmanaged ... views.
		/// </summary>
		/// <param name="RelationItemInfo">Object relation item contains unique selection info.</param>
		/// <param name="Filter">Condition info contains filter items</param>
		/// <param name="Table">Table contains selection info.</param>
		/// <param name="Items">Data objects contains selection info.</param>
		/// <param name="Row">A related item is not created if equals to this row.</param>
		public static void CreateUniqueSelectionFilterItems(CObjectRelationItemInfo RelationItemInfo, CConditionInfo Filter, DataTable Table, List<DataRow> Items, DataRow Row)
		{
			// Other part tables built on the same table with the same relation count as the same
			// pool, so a value picked in one cannot be picked again in another.
			if (RelationItemInfo.Owner is CPartTableInfo && Table.DataSet != null)
			{
				CPartTableInfo OwnerTableInfo = RelationItemInfo.Owner as CPartTableInfo;
				// The owning table is skipped because its rows already arrive in 'Items'.
				foreach (CPartTableInfo T in OwnerTableInfo.PartInfo.Tables)
					if (T != OwnerTableInfo && T.TableInfo == OwnerTableInfo.TableInfo)
						foreach (CObjectRelationInfo R in T.ObjectRelations)
							foreach (CObjectRelationItemInfo I in R.Items)
								if (I.RelationObjectInfo == RelationItemInfo.RelationObjectInfo &&
									I.FieldRelations.Count == RelationItemInfo.FieldRelations.Count &&
									I.FieldRelations.RelationedFields.RealFields.Contains(RelationItemInfo.FieldRelations.RelationedFields.RealFields) &&
									I.FieldRelations.RelationFields.Contains(RelationItemInfo.FieldRelations.RelationFields))
								{
									// Rows come from DefaultView, so only visible rows of the
									// sibling table are excluded.
									foreach (DataRowView RowView in Table.DataSet.Tables[T.TableIndex].DefaultView)
										Items.Add(RowView.Row);
								}
			}

			// Unique selection cant't be made !
			if (Items.Count == 0)
				return;

			// The dictionary maps the relationed field to the relation field, so a field used
			// twice throws ArgumentException on Add.
			Dictionary<CFieldInfo, CFieldInfo> FieldRelations = new Dictionary<CFieldInfo, CFieldInfo>();
			foreach (CObjectRelationItemFieldRelationInfo FieldRelation in RelationItemInfo.FieldRelations)
				FieldRelations.Add(FieldRelation.RelationedFieldInfo, FieldRelation.RelationFieldInfo);
			foreach (DataRow Current in Items)
				if (Current != Row)
				{
					CConditionGroupInfo ConditionGroupInfo = null;
					// With a composite relation, each row becomes an OR group of not-equals items.
					// This excludes only the exact combination: (A,B) is excluded as A<>a OR B<>b.
					// A single field needs no group.
					if (FieldRelations.Count > 1)
						ConditionGroupInfo = CConditionGroupInfo.Create(Filter, CLogicOperator.Or);
					foreach (KeyValuePair<CFieldInfo, CFieldInfo> Pair in FieldRelations)
						CConditionItemInfo.Create(Filter, ConditionGroupInfo, RelationItemInfo.SelectionObjectInfo[Pair.Value.Name], CCompareOperator.NotEqual, Current[Pair.Key.Name]);
				}
		}

		#endregion

		#region CreateUseAsSelectionFilterItems(RelationItemInfo, Filter, Row)

		/// <summary>
		/// Creates use as selection filter item for given
		/// 'RelationItemInfo' if found any field at that 'Row' value
		/// is not null.
		/// </summary>
		/// <param name="RelationItemInfo">Object relation item contains use as selection info.</param>
		/// <param name="Filter">Condition info contains filter items</param>
		/// <param name="Row">Object contains selection info.</param>
		public static void CreateUseAsSelectionFilterItems(CObjectRelationItemInfo RelationItemInfo, CConditionInfo Filter, DataRow Row)
		{
			foreach (CObjectRelationItemFieldSelectionInfo FieldSelection in RelationItemInfo.FieldSelections)
				if (FieldSelection.UseAsSelectionFilter && !CUtils.IsNull(Row[FieldSelection.TargetFieldInfo.Name]))
					CConditionItemInfo.Create(Filter, RelationItemInfo.SelectionObjectInfo[FieldSelection.SourceFieldInfo.Name], Row[FieldSelection.TargetFieldInfo.Name]);
		}

		#endregion

		#region ThrowCouldntFindFieldInSelectionObjectException(RelationItemInfo, RelationInfo)

		/// <summary>
		/// Throws an exception if couldn't find any related fields at
		/// selection object.
		/// </summary>
		/// <param name="RelationItemInfo">Object relation item contains relation info.</param>
		/// <param name="RelationInfo">Field relation info contains real relation info.</param>
		public static void ThrowCouldntFindFieldInSelectionObjectException(CObjectRelationItemInfo RelationItemInfo, CObjectRelationItemFieldRelationInfo RelationInfo)
		{
			// This always throws; the caller's code after the call never runs.
			throw new CProjectException(
				"Bağlantı kurulan alan seçim yapılan nesne içerisinde bulunamadı !" + Environment.NewLine +
				"RelationObjectType = " + RelationItemInfo.RelationObjectInfo.GetType().Name + Environment.NewLine +
				"RelationObjectName = " + RelationItemInfo.RelationObjectInfo.Name + Environment.NewLine +
				"SelectionObjectType = " + RelationItemInfo.SelectionObjectInfo.GetType().Name + Environment.NewLine +
				"SelectionObjectName = " + RelationItemInfo.SelectionObjectInfo.Name + Environment.NewLine +
				"RelationFieldName = " + RelationInfo.RelationFieldInfo.Name);
		}

		#endregion

		#region CreateInitialFilterItemsAndDefaultValues(InitialFilter, DefaultValues, RelationItemInfo, Row)

		/// <summary>
		/// Creates initial filter items and default values for given
		/// 'RelationItemInfo'.
		/// </summary>
		/// <param name="InitialFilter">Condition info contains filter items.</param>
		/// <param name="DefaultValues">Field value list contains default value items.</param>
		/// <param name="RelationItemInfo">Object relation item contains relation info.</param>
		/// <param name="Row">Data object contains values to be defined filter item and default value item.</param>
		public static void CreateInitialFilterItemsAndDefaultValues(CConditionInfo InitialFilter, CFieldValueList DefaultValues, CObjectRelationItemInfo RelationItemInfo, DataRow Row)
		{
			foreach (CObjectRelationItemFieldRelationInfo RelationInfo in RelationItemInfo.FieldRelations)
				if (RelationInfo.UseForSelectionFilter)
				{
					CObjectRelationItemFieldRelationInfo SelectionObjectFieldRelationInfo = RelationItemInfo.SelectionObjectFieldRelations[RelationInfo.RelationedFieldInfo.Name];
					// A relation field missing from the selection object is a configuration error
					// and throws. ThrowCouldntFindFieldInSelectionObjectException never returns,
					// so the null is not dereferenced below.
					if (SelectionObjectFieldRelationInfo == null)
						ThrowCouldntFindFieldInSelectionObjectException(RelationItemInfo, RelationInfo);
					// Either output may be null, and only the non-null one is filled.
					if (InitialFilter != null)
						CConditionItemInfo.Create(InitialFilter, SelectionObjectFieldRelationInfo.RelationFieldInfo, Row[RelationInfo.RelationedFieldInfo.Name]);
					if (DefaultValues != null)
						DefaultValues.Add(new CFieldValue(SelectionObjectFieldRelationInfo.RelationFieldInfo, Row[RelationInfo.RelationedFieldInfo.Name]));
				}
		}

		/// <summary>
		/// Creates initial filter items and default values for given
		/// 'ObjectInfo'.
		/// </summary>
		/// <param name="DataObject">Data object.</param>
		/// <param name="ObjectInfo">Part child object info contains relation info and filter item values.</param>
		/// <param name="InitialFilter">Condition info contains filter items.</param>
		/// <param name="DefaultValues">Field value list contains default value items.</param>
		public static void CreatePartChildObjectInitialFilterItemsAndDefaultValues(CDataObjectBase DataObject, CPartChildObjectInfo ObjectInfo, CConditionInfo InitialFilter, CFieldValueList DefaultValues)
		{
			// With no active row there are no values to relate, so nothing is added.
			if (DataObject.ActiveRowView == null)
				return;
			DataRow Row = DataObject.ActiveRowView.Row;
			if (ObjectInfo.Filter.IsUsable())
			{
				// The child object's fixed filter is joined first, so its items come before the
				// relation items.
				InitialFilter.Join(ObjectInfo.Filter);
				// Filter items are paired with FieldRelations by the same index, so the two lists
				// must line up position for position. Group entries are skipped by the 'as' test.
				for (int I = 0; I < ObjectInfo.Filter.Count; I++)
				{
					CConditionItemInfo FilterItem = ObjectInfo.Filter[I] as CConditionItemInfo;
					if (FilterItem == null)
						continue;
					object Value = Row[ObjectInfo.FieldRelations[I].RelationedFieldInfo.Name];
					// The default takes the filter item's own constant value; the Value read from
					// the row is unused.
					DefaultValues.Add(new CFieldValue(FilterItem.FieldInfo, FilterItem.Value));
				}
			}
			foreach (CChildObjectFieldRelationInfo FieldRelation in ObjectInfo.FieldRelations)
			{
				// Every relation field is both filtered and defaulted to the parent row's value,
				// so new child rows link to that row.
				object Value = Row[FieldRelation.RelationedFieldInfo.Name];
				CConditionItemInfo.Create(InitialFilter, FieldRelation.RelationFieldInfo, Value);
				DefaultValues.Add(new CFieldValue(FieldRelation.RelationFieldInfo, Value));
			}
		}

		#endregion

		#endregion

		#endregion

		#region ToString Methods

		#region GetFieldValueText(FieldInfo, Value, WithFieldName)

		/// <summary>
		/// Gets text representation of the given 'Value' for the given 'FieldInfo'.
		/// </summary>
		/// <param name="FieldInfo">Field info to get text.</param>
		/// <param name="Value">Value to get text.</param>
		/// <param name="WithFieldName">True if text should contain field identifier.</param>
		/// <returns>Text representing the value for the given field.</returns>
		public static string GetFieldValueText(CFieldInfo FieldInfo, object Value, bool WithFieldName)
		{
			// The field identifier is added even for a null value, so "Name = " with nothing after
			// it can be returned.
			string Result = WithFieldName ? FieldInfo.GetIdentifier(false) + " = " : "";
			if (!CUtils.IsNull(Value))
			{
				bool Processed = false;
				if (FieldInfo.ConstantInfo != null)
				{
					// A constant field shows the caption of the matching constant. Without a match
					// it falls through to the plain text below.
					CConstantValue ConstantValue = FieldInfo.GetConstantValue(Value);
					if (ConstantValue != null)
					{
						Result += ConstantValue.Caption;
						Processed = true;
					}
				}
				// Only Date and Time fields are shortened here; a full DateTime field is written
				// with Value.ToString below.
				if (FieldInfo.IsDateTime && FieldInfo.DataType != CDataType.DateTime && Value is DateTime)
				{
					Processed = true;
					if (FieldInfo.DataType == CDataType.Date)
						Result += ((DateTime) Value).ToShortDateString();
					else
					if (FieldInfo.DataType == CDataType.Time)
						Result += ((DateTime) Value).ToShortTimeString();
				}
				// Text may hold several cultures, so only the current culture's part is shown.
				if (!Processed)
					Result += CGlobalization.GetCurrentCultureText(Value.ToString());
			}
			return Result;
		}

		#endregion

		#region GetFieldValuesText(Fields, Data, WithFieldNames)

		/// <summary>
		/// Gets text representation of the given 'Data' for all fields in 'Fields'.
		/// </summary>
		/// <param name="Fields">Fields to get text.</param>
		/// <param name="Data">Data row or data row view to get text.</param>
		/// <param name="WithFieldNames">True if text should contain field identifiers.</param>
		/// <returns>Text representing the values.</returns>
		public static string GetFieldValuesText(CFieldInfo[] Fields, object Data, bool WithFieldNames)
		{
			string Result = "";
			foreach (CFieldInfo Field in Fields)
			{
				string Current = GetFieldValueText(Field, CDataHelper.GetData(Data, Field.Name), WithFieldNames);
				// Empty parts are skipped so that no stray comma separators appear.
				if (!string.IsNullOrEmpty(Current))
				{
					if (!string.IsNullOrEmpty(Result))
						Result += ", ";
					Result += Current;
				}
			}
			return Result;
		}

		#endregion

		#region GetRowIdentifierText(TableInfo, Data, WithFieldNames)

		/// <summary>
		/// Gets text representation of all primary key fields or unique index fields or
		/// all fields from 'Data' with respect to these orders.
		/// </summary>
		/// <param name="TableInfo">Table info to get text.</param>
		/// <param name="Data">Data row or data row view to get text.</param>
		/// <param name="WithFieldNames">True if text should contain field identifiers.</param>
		/// <returns>Text representing the values of fields.</returns>
		public static string GetRowIdentifierText(CTableInfo TableInfo, object Data, bool WithFieldNames)
		{
			CFieldInfo[] Fields = null;
			// Key fields are chosen in this order: identity fields, then the first unique index
			// without auto-increment fields, then the primary key, then every field. The result is
			// the most readable key available.
			if (TableInfo.IdentityFields.Count != 0)
				Fields = TableInfo.IdentityFields.Fields;
			else
			if (TableInfo.Indexes.NonAutoIncrementFieldContainerAllUniqueIndexes.Count != 0)
				Fields = TableInfo.Indexes.NonAutoIncrementFieldContainerAllUniqueIndexes[0].Fields.Fields.Fields;
			else
			if (TableInfo.Indexes.PrimaryKey != null)
				Fields = TableInfo.Indexes.PrimaryKey.Fields.Fields.Fields;
			else
				Fields = TableInfo.Fields.Fields;
			return GetFieldValuesText(Fields, Data, WithFieldNames);
		}

		/// <summary>
		/// Gets text representation of all primary key fields or unique index fields or
		/// all fields from 'Data' with respect to these orders.
		/// </summary>
		/// <param name="TableInfo">Table info to get text.</param>
		/// <param name="Data">Data row or data row view to get text.</param>
		/// <returns>Text representing the values of fields.</returns>
		public static string GetRowIdentifierText(CTableInfo TableInfo, object Data)
		{
			return GetRowIdentifierText(TableInfo, Data, true);
		}

		/// <summary>
		/// Gets text representation of all primary key fields or unique index fields or
		/// all fields from 'Data' with respect to these orders.
		/// </summary>
		/// <param name="Data">Data row or data row view to get text.</param>
		/// <param name="WithFieldNames">True if text should contain field identifiers.</param>
		/// <returns>Text representing the values of fields.</returns>
		public static string GetRowIdentifierText(object Data, bool WithFieldNames)
		{
			// The table info is found through the row's DataTable, so the row must belong to a
			// registered project table.
			return GetRowIdentifierText(CProjectDataHelper.GetTableInfo(CDataHelper.GetDataRow(Data).Table), Data, WithFieldNames);
		}

		/// <summary>
		/// Gets text representation of all primary key fields or unique index fields or
		/// all fields from 'Data' with respect to these orders.
		/// </summary>
		/// <param name="Data">Data row or data row view to get text.</param>
		/// <returns>Text representing the values of fields.</returns>
		public static string GetRowIdentifierText(object Data)
		{
			return GetRowIdentifierText(Data, true);
		}

		#endregion

		#region GetLoadedByAnotherUserText(UserName)

		/// <summary>
		/// Gets text representation of loaded by another user information.
		/// </summary>
		/// <param name="UserName">Text representing the user name.</param>
		/// <returns>Text representing the loaded by another user information.</returns>
		public static string GetLoadedByAnotherUserText(string UserName)
		{
			return string.Format(Properties.Resources.strLoadedByAnotherUser, UserName);
		}

		#endregion

		#region GetPartFormText(FormInfo, Part, Table)

		/// <summary>
		/// Gets text representation of the part form to be shown at title bar.
		/// </summary>
		/// <param name="FormInfo">Part form info.</param>
		/// <param name="Part">Part object.</param>
		/// <param name="Table">Table object of part form table.</param>
		/// <returns>Text representing the part form.</returns>
		public static string GetPartFormText(CPartFormInfo FormInfo, CPartBase Part, CDataObjectBase Table)
		{
			string Result = "";
			if (!string.IsNullOrEmpty(FormInfo.Caption))
				Result = FormInfo.Caption;
			else
				Result = FormInfo.PartInfo.Caption;
			// The row identifier is shown only when a row is selected (Position -1 means none) and
			// the table is the form's own part table.
			if (Table != null && Table.Position != -1 && Table.ObjectInfo == FormInfo.PartTableInfo)
			{
				DataRowView RowView = Table.ActiveRowView;
				string Current = GetFieldValuesText(FormInfo.PartTableInfo.IdentityFields.Fields, RowView, false);
				if (!string.IsNullOrEmpty(Current))
					Result += " - [" + Current + "]";
			}
			if (Part != null)
			{
				// A trailing asterisk marks unsaved changes.
				if (Part.Modified)
					Result += "*";
				if (Part.RecordOwnerExists)
					Result += " [" + GetLoadedByAnotherUserText(Part.RecordOwnerUserName) + "]";
			}
			return Result;
		}

		#endregion

		#region GetTimerTagAndDispose(sender)

		/// <summary>
		/// Gets timer tag and disposes timer.
		/// </summary>
		/// <param name="sender">Timer.</param>
		/// <returns>Timer tag.</returns>
		public static object GetTimerTagAndDispose(object sender)
		{
			// Only a Windows Forms Timer works here; any other sender makes Timer null and throws
			// at Tag.
			Timer Timer = sender as Timer;
			object Result = Timer.Tag;
			// The timer is disposed before returning, which makes this fit for one-shot timers
			// made by CreateTimer.
			Timer.Dispose();
			return Result;
		}

		#endregion

		#endregion

		#region Modification

		#region SetAddedRowInfoFieldValues(Row, DateTime, UserNo)

		/// <summary>
		/// Sets record add & edit date time and record add & edit user no fields'
		/// values in given 'Row'.
		/// </summary>
		/// <param name="Row">Data row to set field values.</param>
		/// <param name="DateTime"></param>
		/// <param name="UserNo">User no who adds the row.</param>
		public static void SetAddedRowInfoFieldValues(DataRow Row, DateTime DateTime, int UserNo)
		{
			if (Row.Table.Columns[CProjectInfoHelper.RowAddDateTimeField.Name] != null)
				CDataHelper.SetData(Row, CProjectInfoHelper.RowAddDateTimeField.Name, DateTime, true);
			if (Row.Table.Columns[CProjectInfoHelper.RowAddUserNoField.Name] != null)
				CDataHelper.SetData(Row, CProjectInfoHelper.RowAddUserNoField.Name, UserNo, true);
			// Passing user 0 lets the edit step fill the edit user with 0 only while it is still
			// null, so a new row gets an edit date equal to its add date.
			SetEditedRowInfoFieldValues(Row, DateTime, 0);
		}

		#endregion

		#region SetEditedRowInfoFieldValues(Row, DateTime, UserNo)

		/// <summary>
		/// Sets record edit date time and record edit user no fields'
		/// values in given 'Row'.
		/// </summary>
		/// <param name="Row">Data row to set field values.</param>
		/// <param name="DateTime"></param>
		/// <param name="UserNo">User no who edits the row.</param>
		public static void SetEditedRowInfoFieldValues(DataRow Row, DateTime DateTime, int UserNo)
		{
			if (Row.Table.Columns[CProjectInfoHelper.RowEditDateTimeField.Name] != null)
				CDataHelper.SetData(Row, CProjectInfoHelper.RowEditDateTimeField.Name, DateTime, true);
			if (Row.Table.Columns[CProjectInfoHelper.RowEditUserNoField.Name] != null)
				if (UserNo != 0 || CUtils.IsNull(CDataHelper.GetData(Row, CProjectInfoHelper.RowEditUserNoField.Name)))
					CDataHelper.SetData(Row, CProjectInfoHelper.RowEditUserNoField.Name, UserNo, true);
		}

		#endregion

		#region IsColumnModified(FieldInfo, Original, Modified)

		/// <summary>
		/// Gets a value that is true if given 'Field' is modified.
		/// </summary>
		/// <param name="FieldInfo">Field to check whether modified.</param>
		/// <param name="Original">Original info data.</param>
		/// <param name="Modified">Modified info data.</param>
		/// <returns>True if column modified.</returns>
		public static bool IsColumnModified(CFieldInfo FieldInfo, object Original, object Modified)
		{
			// This uses object.Equals on the boxed values, so DBNull on both sides counts as
			// unchanged. A null from GetData on the original side would throw
			// NullReferenceException.
			return !(CDataHelper.GetData(Original, FieldInfo.Name)).Equals(CDataHelper.GetData(Modified, FieldInfo.Name));
		}

		/// <summary>
		/// Gets a value that is true if any of the given 'Fields' is modified.
		/// </summary>
		/// <param name="Fields">Fields to check whether modified.</param>
		/// <param name="Original">Original info data.</param>
		/// <param name="Modified">Modified info data.</param>
		/// <returns>True if any column modified.</returns>
		public static bool HasModifiedColumn(CFieldInfoList Fields, object Original, object Modified)
		{
			foreach (CFieldInfo FieldInfo in Fields)
				if (IsColumnModified(FieldInfo, Original, Modified))
					return true;
			return false;
		}

		#endregion

		#endregion

		#region DataObject

		#region GetDataObjectInfoFromDependency(Value)

		/// <summary>
		/// Gets data object info from given 'Value'.
		/// </summary>
		/// <param name="Value">Object info or parent table field relation info list.</param>
		/// <returns>Data object info from given value.</returns>
		public static CDataObjectInfo GetDataObjectInfoFromDependency(object Value)
		{
			CDataObjectInfo ObjectInfo = null;
			// Relation items report their owner object; parent table relation lists report their
			// table. Any other value gives null.
			if (Value is CObjectRelationItemInfo)
				ObjectInfo = (Value as CObjectRelationItemInfo).Owner;
			else
			if (Value is CParentTableFieldRelationInfoList)
				ObjectInfo = (Value as CParentTableFieldRelationInfoList).TableInfo;
			return ObjectInfo;
		}

		#endregion

		#endregion

		#region Message Methods

		#region GetCouldntLoadRecordMessage(Direction)

		/// <summary>
		/// Gets a message about the given 'Direction'.
		/// </summary>
		/// <param name="Direction">Direction message wanted to be learnt.</param>
		/// <returns>Message about the given direction.</returns>
		public static string GetCouldntLoadRecordMessage(CRecordDirection Direction)
		{
			switch (Direction)
			{
				case CRecordDirection.First:
					return Properties.Resources.strCouldntLocateToFirstRecord;
				case CRecordDirection.Previous:
					return Properties.Resources.strNoPreviousRecord;
				case CRecordDirection.Next:
					return Properties.Resources.strNoNextRecord;
				case CRecordDirection.Last:
					return Properties.Resources.strCouldntLocateToLastRecord;
				default:
					return "";
			}
		}

		#endregion

		#region GetEmptyRecordsMessage(Items)

		/// <summary>
		/// Gets a message about to be sure there is data at defined table objects.
		/// </summary>
		/// <param name="Items">Empty record table objects</param>
		/// <returns>Message about to be sure there is data at defined table objects.</returns>
		public static string GetEmptyRecordsMessage(CKeyList Items)
		{
			string Result = "";
			for (int I = 0; I < Items.Count; I++)
			{
				bool Processed = false;
				CTableInfo Value = Items[I].Value as CTableInfo;
				// Duplicates are removed by reference with a quadratic scan, keeping only the
				// first entry of each table. Order is otherwise preserved.
				for (int J = 0; J < I; J++)
					if (Items[I].Value == Items[J].Value)
					{
						Processed = true;
						break;
					}
				if (Processed)
					continue;
				if (!string.IsNullOrEmpty(Result))
					Result += "," + Environment.NewLine;
				// The result reads as "<table> içinde, ... en az bir kayıt olmalıdır !"; the
				// suffix is added only when at least one table was listed.
				Result += Value.GetIdentifier() + " içinde";
			}
			if (!string.IsNullOrEmpty(Result))
				Result += " en az bir kayıt olmalıdır !";
			return Result;
		}

		#endregion

		#region GetUnSuitableExpressionsMessage(Items)

		/// <summary>
		/// Gets a message about your table rows not suitable to table
		/// expressions (check settings - error messages-).
		/// </summary>
		/// <param name="Items">Unsuitable expression table objects</param>
		/// <returns>Message about your table rows not suitable to table expressions.</returns>
		public static string GetUnSuitableExpressionsMessage(CKeyList Items)
		{
			string Result = "";
			foreach (CKey<object> Current in Items)
			{
				CTableExpressionInfo Value = Current.Value as CTableExpressionInfo;
				if (!string.IsNullOrEmpty(Result))
					Result += "," + Environment.NewLine;
				// The table expression's error message is passed through SetCustomCommands on the
				// row's data object, so placeholders in it resolve against that row.
				Result += GetDataObject(Current.Key1).SetCustomCommands(Value.ErrorMessage, Current.Key1);
				string RowIdentifier = GetRowIdentifierText(Current.Key1);
				if (!string.IsNullOrEmpty(RowIdentifier))
					Result += " - (" + RowIdentifier + ")";
			}
			return Result;
		}

		#endregion

		#region GetRequiredFieldsMessage(Items)

		/// <summary>
		/// Gets a message about some fields necessarily needs to be filled in.
		/// </summary>
		/// <param name="Items">Required fields.</param>
		/// <returns>Message about some fields necessarily needs to be filled in.</returns>
		public static string GetRequiredFieldsMessage(CKeyList Items)
		{
			string Result = "";
			string FieldNames = "";
			for (int I = 0; I < Items.Count; I++)
			{
				CFieldInfo Value = Items[I].Value as CFieldInfo;
				if (!string.IsNullOrEmpty(FieldNames))
					FieldNames += ", ";
				FieldNames += Value.GetIdentifier();
				// Consecutive items with the same row (Key1) are merged into one line, so callers
				// must group the items by row. For example, rows R,R,S give two lines.
				if (I == Items.Count - 1 || Items[I].Key1 != Items[I + 1].Key1)
				{
					if (!string.IsNullOrEmpty(Result))
						Result += "," + Environment.NewLine;
					Result += Value.Owner.GetIdentifier() + " içindeki (" + FieldNames + ") alan(lar)ı";
					// The row identifier is appended only when Key1 differs from Key2; equal keys
					// are taken to be the main row, which needs no identifier.
					if (Items[I].Key1 != Items[I].Key2)
					{
						string Current = GetRowIdentifierText(Items[I].Key1);
						if (!string.IsNullOrEmpty(Current))
							Result += " - (" + Current + ")";
					}
					FieldNames = "";
				}
			}
			if (!string.IsNullOrEmpty(Result))
				Result += " boş geçilemez !";
			return Result;
		}

		#endregion

		#region GetOutOfLimitFieldsMessage(Items)

		/// <summary>
		/// Gets a message about the entered data must be in the defined fields limit (for all data of row).
		/// </summary>
		/// <param name="Items">Out of limit fields</param>
		/// <returns>Message about the entered data must be in the defined fields limit.</returns>
		public static string GetOutOfLimitFieldsMessage(CKeyList Items)
		{
			string Result = "";
			for (int I = 0; I < Items.Count; I++)
			{
				bool Processed = false;
				CFieldInfo Value = Items[I].Value as CFieldInfo;
				// Only the first entry of each field is reported, even when other rows also break
				// that field's limits.
				for (int J = 0; J < I; J++)
					if (Items[I].Value == Items[J].Value)
					{
						Processed = true;
						break;
					}
				if (Processed)
					continue;
				if (!string.IsNullOrEmpty(Result))
					Result += "," + Environment.NewLine;
				Result += Value.Owner.GetIdentifier() + " içindeki " +
							Value.GetIdentifier() + " alanının alabileceği en küçük değer " +
							Items[I].Key3 + " en büyük değer " + Items[I].Key2;
				string Current = GetRowIdentifierText(Items[I].Key1);
				if (!string.IsNullOrEmpty(Current))
					Result += " - (" + Current + ")";
			}
			if (!string.IsNullOrEmpty(Result))
				Result += " dir, lütfen kontrol ediniz !";
			return Result;
		}

		#endregion

		#region GetUnSuitableRegularExpressionFieldsMessage(Items)

		/// <summary>
		/// Gets a message about your data not suitable to regular expression item (check settings).
		/// </summary>
		/// <param name="Items">Unsuitable regular expression fields</param>
		/// <returns>Message about your data not suitable to regular expression item.</returns>
		public static string GetUnSuitableRegularExpressionFieldsMessage(CKeyList Items)
		{
			string Result = "";
			string FieldNames = "";
			for (int I = 0; I < Items.Count; I++)
			{
				CFieldInfo Value = Items[I].Value as CFieldInfo;
				if (!string.IsNullOrEmpty(FieldNames))
					FieldNames += ", ";
				FieldNames += Value.GetIdentifier();
				// Same grouping rule as for required fields: adjacent items for the same row are
				// joined into one line.
				if (I == Items.Count - 1 || Items[I].Key1 != Items[I + 1].Key1)
				{
					if (!string.IsNullOrEmpty(Result))
						Result += "," + Environment.NewLine;
					Result += Value.Owner.GetIdentifier() + " içindeki (" + FieldNames + ") alan(lar)ının";
					string Current = GetRowIdentifierText(Items[I].Key1);
					if (!string.IsNullOrEmpty(Current))
						Result += " - (" + Current + ")";
					FieldNames = "";
				}
			}
			if (!string.IsNullOrEmpty(Result))
				Result += " değer(ler)i uygun değil !";
			return Result;
		}

		#endregion

		#region GetRequiredObjectRelationsMessage(Items)

		/// <summary>
		/// Gets a message about related field values which could not be found in the relation objects.
		/// </summary>
		/// <param name="Items">Required object relations</param>
		/// <returns>Message about required object relations.</returns>
		public static string GetRequiredObjectRelationsMessage(CKeyList Items)
		{
			string Result = "";
			for (int I = 0; I < Items.Count; I++)
			{
				bool Processed = false;
				CObjectRelationItemInfo Value = Items[I].Value as CObjectRelationItemInfo;
				// Only the first entry of each relation item is reported, by reference equality.
				for (int J = 0; J < I; J++)
					if (Items[I].Value == Items[J].Value)
					{
						Processed = true;
						break;
					}
				if (Processed)
					continue;
				if (!string.IsNullOrEmpty(Result))
					Result += Environment.NewLine;
				Result += Value.Owner.GetIdentifier() + " içerisindeki nesne bağlantısı kurulan " +
						Value.FieldRelations.RelationedFields.GetJoinedFieldCaptions() + " alan(lar)ına ait değer(ler) " +
						Value.RelationObjectInfo.GetIdentifier() + " nesnesi içerisinde bulunamadı.";
				string Current = GetRowIdentifierText(Items[I].Key1);
				if (!string.IsNullOrEmpty(Current))
					Result += " - (" + Current + ")";
			}
			return Result;
		}

		#endregion

		#region GetDependencyMessage(Items)

		/// <summary>
		/// Gets a message about entered data used by other.
		/// </summary>
		/// <param name="Items">Source object and data objects</param>
		/// <returns>Message about entered data used by other.</returns>
		public static string GetDependencyMessage(CKeyList Items)
		{
			string Result = "";
			foreach (CKey<object> Current in Items)
			{
				// Key2 holds the dependent row. GetRowIdentifierText is given a null table info
				// when the object is not a CTableInfo, and in that case it throws.
				CDataObjectInfo ObjectInfo = GetDataObjectInfoFromDependency(Current.Value);
				if (!string.IsNullOrEmpty(Result))
					Result += Environment.NewLine;
				if (ObjectInfo is CPartTableInfo)
				{
					Result += (ObjectInfo as CPartTableInfo).PartInfo.GetIdentifier();
					// The main table names only the part; a detail table names both the part and
					// the table.
					if ((ObjectInfo as CPartTableInfo).IsMainTable)
						Result += " bölümünde";
					else
						Result += " bölümünün " + ObjectInfo.GetIdentifier() + " tablosunda";
					Result += " kullanılmış.";
				}
				else
					Result += ObjectInfo.GetIdentifier() + " içerisinde kullanılmış.";
				string RowIdentifier = GetRowIdentifierText(ObjectInfo as CTableInfo, Current.Key2);
				if (!string.IsNullOrEmpty(RowIdentifier))
					Result += " - (" + RowIdentifier + ")";
			}
			if (!string.IsNullOrEmpty(Result))
				Result = "İstediğiniz işlem gerçekleştirilemiyor !" + Environment.NewLine + Environment.NewLine + Result;
			return Result;
		}

		/// <summary>
		/// Gets a message about entered data used by other.
		/// </summary>
		/// <param name="Items">Data rows.</param>
		/// <returns>Message about entered data used by other.</returns>
		public static string GetDependencyMessage(DataRow[] Items)
		{
			string Result = "";
			foreach (DataRow Current in Items)
			{
				CTableInfo TableInfo = CProjectDataHelper.GetTableInfo(Current.Table);
				if (!string.IsNullOrEmpty(Result))
					Result += Environment.NewLine;
				Result += TableInfo.GetIdentifier() + " içerisinde kullanılmış.";
				string RowIdentifier = GetRowIdentifierText(TableInfo, Current);
				if (!string.IsNullOrEmpty(RowIdentifier))
					Result += " - (" + RowIdentifier + ")";
			}
			return Result;
		}

		#endregion

		#region GetNonUniqueRecordsMessage(Items)

		/// <summary>
		/// Gets a message about to be sure there is data does not exist at defined index fields (beside same row).
		/// </summary>
		/// <param name="Items">Non unique records index</param>
		/// <returns>Message about to be sure there is data does not exist at defined index fields (beside same row).</returns>
		public static string GetNonUniqueRecordsMessage(CKeyList Items)
		{
			string Result = "";
			foreach (CKey<object> Current in Items)
			{
				CIndexInfo Value = Current.Value as CIndexInfo;
				// Key2 must be a boxed bool, or the cast throws: false means the record exists in
				// the database, true means it is duplicated within the current list.
				bool InList = (bool) Current.Key2;
				if (!string.IsNullOrEmpty(Result))
					Result += Environment.NewLine;
				string FieldValues = "";
				for (int I = 0; I < Value.Fields.Count; I++)
				{
					if (!string.IsNullOrEmpty(FieldValues))
						FieldValues += ", ";
					FieldValues += GetFieldValueText(Value.Fields[I].FieldInfo, CDataHelper.GetData(Current.Key1, Value.Fields[I].FieldInfo.Name), true);
				}
				if (string.IsNullOrEmpty(FieldValues))
					FieldValues = "";
				Result += Value.TableInfo.GetIdentifier() + " içinde " + FieldValues + " değer(ler)ine sahip ";
				if (!InList)
					Result += "daha önceden oluşturulmuş kayıt var !";
				else
					Result += "kayıt zaten listede var !";
				string RowIdentifier = GetRowIdentifierText(Current.Key1);
				if (!string.IsNullOrEmpty(RowIdentifier))
					Result += " - (" + RowIdentifier + ")";
			}
			return Result;
		}

		#endregion

		#region GetModifiedByOtherAppRecordsMessage(Items)

		/// <summary>
		/// Gets a message about modified by another user.
		/// </summary>
		/// <param name="Items">Table infos.</param>
		/// <returns>Message about modified by another user.</returns>
		public static string GetModifiedByOtherAppRecordsMessage(CKeyList Items)
		{
			string Result = "";
			for (int I = 0; I < Items.Count; I++)
			{
				bool Processed = false;
				CTableInfo Value = Items[I].Value as CTableInfo;
				// Only the first row of each table is shown.
				for (int J = 0; J < I; J++)
					if (Items[I].Value == Items[J].Value)
					{
						Processed = true;
						break;
					}
				if (Processed)
					continue;
				if (!string.IsNullOrEmpty(Result))
					Result += "," + Environment.NewLine;
				Result += Value.GetIdentifier() + " tablosundaki";
				string Current = GetRowIdentifierText(Value, Items[I].Key1);
				if (!string.IsNullOrEmpty(Current))
					Result += " (" + Current + ")";
			}
			if (!string.IsNullOrEmpty(Result))
				Result += Environment.NewLine + "başka bir kullanıcı tarafından değiştirilmiş !";
			return Result;
		}

		#endregion

		#region GetRequiredRecordUpdateRelationsMessage(Items)

		/// <summary>
		/// Gets a message about connected field values could not find in defined record
		/// update info (at update table).
		/// </summary>
		/// <param name="Items">Record updates</param>
		/// <returns>Message about connected field values could not find in defined record.</returns>
		public static string GetRequiredRecordUpdateRelationsMessage(CKeyList Items)
		{
			string Result = "";
			for (int I = 0; I < Items.Count; I++)
			{
				bool Processed = false;
				CRecordUpdateInfo Value = Items[I].Value as CRecordUpdateInfo;
				for (int J = 0; J < I; J++)
					if (Items[I].Value == Items[J].Value)
					{
						Processed = true;
						break;
					}
				if (Processed)
					continue;
				if (!string.IsNullOrEmpty(Result))
					Result += Environment.NewLine;
				Result += "Kayıt güncellemesi yapmak için bağlantı kurulan " +
						Value.FieldRelations.RelationedFields.GetJoinedFieldCaptions() + " alan(lar)ına ait değer(ler) " +
						Value.UpdateTableInfo.GetIdentifier() + " tablosu içerisinde bulunamadı.";
			}
			return Result;
		}

		#endregion

		#region GetRequiredParentTableFieldRelationsMessage(Items)

		/// <summary>
		/// Gets a message about each table must have at least one record connected with defined parent table info.
		/// </summary>
		/// <param name="Items">Table infos</param>
		/// <returns>Message about each table must have at least one record connected with defined parent table info.</returns>
		public static string GetRequiredParentTableFieldRelationsMessage(CKeyList Items)
		{
			string Result = "";
			if (Items.Count > 0)
			{
				// Only the first item is reported, since one missing parent record blocks
				// everything else.
				CParentTableFieldRelationInfoList Value = Items[0].Value as CParentTableFieldRelationInfoList;
				Result = Value.TableInfo.GetIdentifier() + " tablosununun üst tablosunda (" + Value.TableInfo.ParentTableInfo.GetIdentifier() + ") bağlantılı kayıt bulunamadı !";
			}
			return Result;
		}

		#endregion

		#endregion

		#region Misc Methods

		#region IsOutOfRestrictionItemCount(Items, OnlyOne)

		/// <summary>
		/// Gets a value that is true if count of given 'Items' is greater than or equal to 'MaxRestrictionItemCount' (static field).
		/// </summary>
		/// <param name="Items">Items to be tested.</param>
		/// <param name="OnlyOne">If true, only one item is checked (if count is greater than 0).</param>
		/// <returns>True if count of given 'Items' is greater than or equal to 'MaxRestrictionItemCount' (static field).</returns>
		public static bool IsOutOfRestrictionItemCount(ICollection Items, bool OnlyOne)
		{
			// && binds tighter than ||, so this is (OnlyOne && Count > 0) || Count >= Max. With
			// the default of 20, a count of 20 is already out of range.
			return
				OnlyOne && Items.Count > 0 ||
				Items.Count >= MaxRestrictionItemCount;
		}

		#endregion

		#region IsObjectRelationRequired(RelationItemInfo, Row)

		/// <summary>
		/// Gets a value that is true if given 'RelationItemInfo' (with the given 'Row') is required for
		/// its way of selection relation control type.
		/// </summary>
		/// <param name="RelationItemInfo">Object relation item info.</param>
		/// <param name="Row">Data row.</param>
		/// <returns></returns>
		public static bool IsObjectRelationRequired(CObjectRelationItemInfo RelationItemInfo, DataRow Row)
		{
			return
				RelationItemInfo.RelationControlType == CRelationControlType.MustExist ||
				RelationItemInfo.RelationControlType == CRelationControlType.IfFilledMustExist && !CProjectDataHelper.IsAnyFieldEmpty(RelationItemInfo.NotUseForSelectionFilterRelationedFields, Row);
		}

		#endregion

		#region GetDataObject(Data, ThrowException)

		/// <summary>
		/// Gets a data object instance from given data table.
		/// </summary>
		/// <param name="Table">Data table.</param>
		/// <param name="ThrowException">True if method should throw an exception in case of data object not found.</param>
		/// <returns>Data object instance.</returns>
		public static CDataObjectBase GetDataObject(DataTable Table, bool ThrowException = true)
		{
			// The data object is found through the table's "DataObject" extended property. Without
			// it, null is returned or an exception is thrown.
			CDataObjectBase Result = Table.ExtendedProperties["DataObject"] as CDataObjectBase;
			if (Result == null && ThrowException)
				throw new CProjectException(
					"Veri tablosuna ait veri nesnesi bulunamadı !" + Environment.NewLine +
					"TableName = " + Table.TableName);
			return Result;
		}

		/// <summary>
		/// Gets a data object instance from given data row or data row view.
		/// </summary>
		/// <param name="Data">Data row or data row view.</param>
		/// <param name="ThrowException">True if method should throw an exception in case of data object not found.</param>
		/// <returns>Data object instance.</returns>
		public static CDataObjectBase GetDataObject(object Data, bool ThrowException = true)
		{
			return GetDataObject(CDataHelper.GetDataRow(Data).Table, ThrowException);
		}

		#endregion

		#region GetDataHolder(Table, ThrowException)

		/// <summary>
		/// Gets a data holder instance from given data table.
		/// </summary>
		/// <param name="Table">Data table.</param>
		/// <param name="ThrowException">True if method should throw an exception in case of data holder not found.</param>
		/// <returns>Data object instance.</returns>
		public static CDataHolder GetDataHolder(DataTable Table, bool ThrowException = true)
		{
			CDataHolder Result = Table.ExtendedProperties[CDataHolder.DataHolderPropertyName] as CDataHolder;
			if (Result == null && ThrowException)
				throw new CProjectException(
					"Veri tablosuna ait veri tutucu bulunamadı !" + Environment.NewLine +
					"TableName = " + Table.TableName);
			return Result;
		}

		#endregion

		#region GetPart(Table, ThrowException)

		/// <summary>
		/// Gets a part instance from given data table.
		/// </summary>
		/// <param name="Table">Data table.</param>
		/// <param name="ThrowException">True if method should throw an exception in case of part not found.</param>
		/// <returns>Data object instance.</returns>
		public static CPartBase GetPart(DataTable Table, bool ThrowException = true)
		{
			// Parts and reports share the data holder property key. A holder of the wrong type
			// gives null, the same as a missing one.
			CPartBase Result = Table.ExtendedProperties[CDataHolder.DataHolderPropertyName] as CPartBase;
			if (Result == null && ThrowException)
				throw new CProjectException(
					"Veri tablosuna ait bölüm bulunamadı !" + Environment.NewLine +
					"TableName = " + Table.TableName);
			return Result;
		}

		#endregion

		#region GetReport(Table, ThrowException)

		/// <summary>
		/// Gets a report instance from given data table or data view.
		/// </summary>
		/// <param name="Table">Data table.</param>
		/// <param name="ThrowException">True if method should throw an exception in case of report not found.</param>
		/// <returns>Data object instance.</returns>
		public static CReportBase GetReport(DataTable Table, bool ThrowException = true)
		{
			CReportBase Result = Table.ExtendedProperties[CDataHolder.DataHolderPropertyName] as CReportBase;
			if (Result == null && ThrowException)
				throw new CProjectException(
					"Veri tablosuna ait rapor bulunamadı !" + Environment.NewLine +
					"TableName = " + Table.TableName);
			return Result;
		}

		/// <summary>
		/// Gets a report instance from given data set.
		/// </summary>
		/// <param name="Data">Data set.</param>
		/// <param name="ThrowException">True if method should throw an exception in case of report not found.</param>
		/// <returns>Data object instance.</returns>
		public static CReportBase GetReport(DataSet Data, bool ThrowException = true)
		{
			CReportBase Result = Data.ExtendedProperties[CDataHolder.DataHolderPropertyName] as CReportBase;
			if (Result == null && ThrowException)
				throw new CProjectException(
					"Veri setine ait rapor bulunamadı !" + Environment.NewLine +
					"DataSetName = " + Data.DataSetName);
			return Result;
		}

		#endregion

		#endregion

		#region Arrival Tree Methods

		#region CreateArrivalTreeItems(TreeInfo, Caption, Items, CreateGroup, RequiresConfirmation, RequiresAuthentication)

		/// <summary>
		/// Creates arrival tree objecs as group and item with named objects using
		/// given caption.
		/// </summary>
		/// <typeparam name="TObjectType">Type of object stored in items.</typeparam>
		/// <param name="TreeInfo">Information about arrival tree.</param>
		/// <param name="Caption">Caption of group.</param>
		/// <param name="Items">Information about objects.</param>
		/// <param name="CreateGroup">Creates a group if true.</param>
		/// <param name="RequiresConfirmation">True if user must confirm item be browsed.</param>
		/// <param name="RequiresAuthentication">True if user must authenticate before browsing item.</param>
		public static void CreateArrivalTreeItems<TObjectType>(CArrivalTreeInfo<TObjectType> TreeInfo, string Caption, CNamedObject[] Items, bool CreateGroup, bool RequiresConfirmation, bool RequiresAuthentication)
		{
			// An empty list adds nothing, not even an empty group node.
			if (Items.Length == 0)
				return;

			// Numbers are local to each call and start at 1, group first, so separate calls on the
			// same tree each restart at 1.
			int No = 0;
			CArrivalTreeItemInfo<TObjectType> GroupItem = null;
			if (CreateGroup)
			{
				GroupItem = new CArrivalTreeItemInfo<TObjectType>(TreeInfo);
				GroupItem.No = ++No;
				GroupItem.Name = Caption;
				GroupItem.CulturalCaptions.Value = Caption;
				GroupItem.DisplayType = CArrivalTreeItemDisplayType.Caption;
				GroupItem.Expanded = true;
				TreeInfo.Items.Add(GroupItem);
			}
			foreach (CNamedObject CurrentObjectInfo in Items)
			{
				CArrivalTreeItemInfo<TObjectType> CurrentItem = new CArrivalTreeItemInfo<TObjectType>(TreeInfo);
				CurrentItem.No = ++No;
				CurrentItem.Name = CurrentObjectInfo.Name;
				CurrentItem.CulturalCaptions.Value = CurrentObjectInfo.CulturalCaptions.Value;
				CurrentItem.DisplayType = CArrivalTreeItemDisplayType.Standard;
				// Every item must be a CNamedObject that is also a CNumberedObject, or this cast
				// throws InvalidCastException.
				CurrentItem.ObjectInfo = (CNumberedObject) CurrentObjectInfo;
				// GroupItem is null when CreateGroup is false, which leaves the item at the root.
				CurrentItem.ParentItemInfo = GroupItem;
				CurrentItem.RequiresConfirmation = RequiresConfirmation;
				CurrentItem.RequiresAuthentication = RequiresAuthentication;
				TreeInfo.Items.Add(CurrentItem);
			}
		}

		/// <summary>
		/// Creates arrival tree objecs as group and item with named objects using
		/// given caption.
		/// </summary>
		/// <typeparam name="TObjectType">Type of object stored in items.</typeparam>
		/// <param name="TreeInfo">Information about arrival tree.</param>
		/// <param name="Caption">Caption of group.</param>
		/// <param name="Items">Information about objects.</param>
		/// <param name="CreateGroup">Creates a group if true.</param>
		public static void CreateArrivalTreeItems<TObjectType>(CArrivalTreeInfo<TObjectType> TreeInfo, string Caption, CNamedObject[] Items, bool CreateGroup)
		{
			CreateArrivalTreeItems(TreeInfo, Caption, Items, CreateGroup, false, false);
		}

		#endregion

		#region CreateProjectArrivalTree(DynamicProjectInfo)

		/// <summary>
		/// Creates arrival tree info with part, part manager, table, view, report and command nodes.
		/// </summary>
		/// <param name="DynamicProjectInfo">Dynamic project info instance.</param>
		/// <returns>Arrival tree info.</returns>
		public static CArrivalTreeInfo<CArrivalTreeItemObjectType> CreateProjectArrivalTree(CDynamicProjectInfo DynamicProjectInfo)
		{
			CArrivalTreeInfo<CArrivalTreeItemObjectType> Result = new CArrivalTreeInfo<CArrivalTreeItemObjectType>(DynamicProjectInfo.ProjectInfo);
			// Groups appear in the order of these calls; empty object lists add no group node.
			CreateArrivalTreeItems(Result, Properties.Resources.strParts, DynamicProjectInfo.ProjectInfo.Parts.ToArray(), true);
			CreateArrivalTreeItems(Result, Properties.Resources.strPartManagers, DynamicProjectInfo.ProjectInfo.PartManagers.ToArray(), true);
			CreateArrivalTreeItems(Result, Properties.Resources.strTables, DynamicProjectInfo.ProjectInfo.Tables.ToArray(), true);
			CreateArrivalTreeItems(Result, Properties.Resources.strViews, DynamicProjectInfo.ProjectInfo.Views.ToArray(), true);
			CreateArrivalTreeItems(Result, Properties.Resources.strManagedViews, DynamicProjectInfo.ProjectInfo.ManagedViews.ToArray(), true);
			CreateArrivalTreeItems(Result, Properties.Resources.strUnManagedViews, DynamicProjectInfo.ProjectInfo.UnManagedViews.ToArray(), true);
			CreateArrivalTreeItems(Result, Properties.Resources.strUnitedViews, DynamicProjectInfo.ProjectInfo.UnitedViews.ToArray(), true);
			CreateArrivalTreeItems(Result, Properties.Resources.strReports, DynamicProjectInfo.ProjectInfo.Reports.ToArray(), true);
			// User reports come from the dynamic project, not from ProjectInfo like the other
			// groups.
			CreateArrivalTreeItems(Result, Properties.Resources.strUserReports, DynamicProjectInfo.Reports.ToArray(), true);
			// Commands are the only group whose items require confirmation before browsing; none
			// of the groups require authentication.
			CreateArrivalTreeItems(Result, Properties.Resources.strCommands, DynamicProjectInfo.ProjectInfo.Commands.ToArray(), true, true, false);
			return Result;
		}

		#endregion

		#region CreatePartChildObjectsTree(PartInfo, TableInfo, RecordList)

		/// <summary>
		/// Creates arrival tree info with child object nodes for the given 'TableInfo'.
		/// Child objects are wanted to be shown for only record list (true) or record form (false).
		/// </summary>
		/// <param name="PartInfo">Part info contains child objects which wanted to be shown.</param>
		/// <param name="TableInfo">Table which has child objects.</param>
		/// <param name="RecordList">True if child objects are wanted to be shown for only record list, false if for only record form.</param>
		/// <returns>Arrival tree info.</returns>
		public static CArrivalTreeInfo<CPartArrivalTreeItemObjectType> CreatePartChildObjectsTree(CPartInfo PartInfo, CPartTableInfo TableInfo, bool RecordList)
		{
			CChildObjectInfoList<CPartChildObjectInfo> PartChildObjects = new CChildObjectInfoList<CPartChildObjectInfo>();
			foreach (CPartChildObjectInfo PartChildObject in PartInfo.ChildObjects)
			{
				// A child object is kept only when it belongs to 'TableInfo' and is either
				// PartAndRecordList or matches the requested mode: Part when 'RecordList' is
				// false, RecordList when it is true. For example, a RecordList child with
				// RecordList false is skipped.
				bool Skip =
					PartChildObject.Owner != TableInfo ||
					PartChildObject.ChildObjectType != CPartChildObjectType.PartAndRecordList &&
					(RecordList || PartChildObject.ChildObjectType != CPartChildObjectType.Part) &&
					(!RecordList || PartChildObject.ChildObjectType != CPartChildObjectType.RecordList);
				if (!Skip)
					PartChildObjects.Add(PartChildObject);
			}

			// Null instead of an empty tree, so callers can leave the child objects toolbar out
			// entirely.
			if (PartChildObjects.Count == 0)
				return null;
			else
			{
				CArrivalTreeInfo<CPartArrivalTreeItemObjectType> Result = new CArrivalTreeInfo<CPartArrivalTreeItemObjectType>(PartInfo.ProjectInfo);
				Result.Name = "ChildObjects";
				Result.CulturalCaptions.Value = Properties.Resources.strSubObjects;
				// The group caption is passed but ignored because CreateGroup is false, so every
				// item stays at top level with a null parent.
				CreateArrivalTreeItems(Result, Result.Caption, PartChildObjects.ToArray(), false);
				return Result;
			}
		}

		#endregion

		#region CreatePartChildObjectToolbarInfo(PartInfo, TableInfo, RecordList)

		/// <summary>
		/// Creates toolbar info with child object nodes for the given 'TableInfo'.
		/// Child objects are wanted to be shown for only record list (true) or record form (false).
		/// </summary>
		/// <param name="PartInfo">Part info contains child objects which wanted to be shown.</param>
		/// <param name="TableInfo">Table which has child objects.</param>
		/// <param name="RecordList">True if child objects are wanted to be shown for only record list, false if for only record form.</param>
		/// <returns>Toolbar info contains child objects as arrival tree objects.</returns>
		public static CToolbarInfo<CArrivalTreeInfo<CPartArrivalTreeItemObjectType>, CPartArrivalTreeItemObjectType> CreatePartChildObjectToolbarInfo(CPartInfo PartInfo, CPartTableInfo TableInfo, bool RecordList)
		{
			CArrivalTreeInfo<CPartArrivalTreeItemObjectType> ChildObjectsTree = CreatePartChildObjectsTree(PartInfo, TableInfo, RecordList);
			// A null tree means no child objects apply, and the toolbar is not created either.
			if (ChildObjectsTree == null)
				return null;
			else
			{
				CToolbarInfo<CArrivalTreeInfo<CPartArrivalTreeItemObjectType>, CPartArrivalTreeItemObjectType> Result = new CToolbarInfo<CArrivalTreeInfo<CPartArrivalTreeItemObjectType>, CPartArrivalTreeItemObjectType>();
				Result.Name = ChildObjectsTree.Name;
				Result.CulturalCaptions.Value = ChildObjectsTree.CulturalCaptions.Value;
				Result.NewRow = false;
				Result.ArrivalTreeInfo = ChildObjectsTree;
				return Result;
			}
		}

		#endregion

		#region CreatePartCommandsTree(PartInfo, TableInfo, RecordList)

		/// <summary>
		/// Creates arrival tree info with commands for the given 'TableInfo'.
		/// Commands are wanted to be shown for only record list (true) or record form (false).
		/// </summary>
		/// <param name="PartInfo">Part info contains commands you wanted to be shown.</param>
		/// <param name="TableInfo">Table which has commands.</param>
		/// <param name="RecordList">True if commands are wanted to be shown for only record list, false if for only record form.</param>
		/// <returns>Arrival tree info.</returns>
		public static CArrivalTreeInfo<CPartArrivalTreeItemObjectType> CreatePartCommandsTree(CPartInfo PartInfo, CPartTableInfo TableInfo, bool RecordList)
		{
			CNamedObjectList<CPartCommandInfo> PartCommands = new CNamedObjectList<CPartCommandInfo>();
			foreach (CPartCommandInfo PartCommand in PartInfo.Commands)
			{
				// Same rule as for child objects: commands of another part table are skipped,
				// PartAndRecordList commands are always kept, and otherwise the command type must
				// match the record list or record form mode.
				bool Skip =
					PartCommand.PartTableInfo != TableInfo ||
					PartCommand.CommandType != CPartCommandType.PartAndRecordList &&
					(RecordList || PartCommand.CommandType != CPartCommandType.Part) &&
					(!RecordList || PartCommand.CommandType != CPartCommandType.RecordList);
				if (!Skip)
					PartCommands.Add(PartCommand);
			}

			// Null instead of an empty tree, so callers can leave the command toolbar out
			// entirely.
			if (PartCommands.Count == 0)
				return null;
			else
			{
				CArrivalTreeInfo<CPartArrivalTreeItemObjectType> Result = new CArrivalTreeInfo<CPartArrivalTreeItemObjectType>(PartInfo.ProjectInfo);
				Result.Name = "Commands";
				Result.CulturalCaptions.Value = Properties.Resources.strCommands;
				// No group is created here, so the commands sit directly at top level of the tree.
				CreateArrivalTreeItems(Result, Result.Caption, PartCommands.ToArray(), false);
				return Result;
			}
		}

		#endregion

		#region CreatePartCommandToolbarInfo(PartInfo, TableInfo, RecordList)

		/// <summary>
		/// Creates toolbar info with commands for the given 'TableInfo'.
		/// Commands are wanted to be shown for only record list (true) or record form (false).
		/// </summary>
		/// <param name="PartInfo">Part info contains commands you wanted to be shown.</param>
		/// <param name="TableInfo">Table which has commands.</param>
		/// <param name="RecordList">True if commands are wanted to be shown for only record list, false if for only record form.</param>
		/// <returns>Toolbar info contains commands as arrival tree objects.</returns>
		public static CToolbarInfo<CArrivalTreeInfo<CPartArrivalTreeItemObjectType>, CPartArrivalTreeItemObjectType> CreatePartCommandToolbarInfo(CPartInfo PartInfo, CPartTableInfo TableInfo, bool RecordList)
		{
			CArrivalTreeInfo<CPartArrivalTreeItemObjectType> CommandsTree = CreatePartCommandsTree(PartInfo, TableInfo, RecordList);
			// A null tree means no commands apply, and the toolbar is not created either.
			if (CommandsTree == null)
				return null;
			else
			{
				CToolbarInfo<CArrivalTreeInfo<CPartArrivalTreeItemObjectType>, CPartArrivalTreeItemObjectType> Result = new CToolbarInfo<CArrivalTreeInfo<CPartArrivalTreeItemObjectType>, CPartArrivalTreeItemObjectType>();
				Result.Name = CommandsTree.Name;
				Result.CulturalCaptions.Value = CommandsTree.CulturalCaptions.Value;
				Result.NewRow = false;
				Result.ArrivalTreeInfo = CommandsTree;
				return Result;
			}
		}

		#endregion

		#endregion

		#region Image Methods

		#region GetArrivalTreeItemStandardImageKey(Key)

		/// <summary>
		/// Gets the image key (for image list) of the arrival tree item standard image matched with the given key.
		/// </summary>
		/// <param name="Key">Key of the arrival tree item standard image to get its image key.</param>
		/// <returns>Image key of the arrival tree item standard image.</returns>
		public static string GetArrivalTreeItemStandardImageKey(string Key)
		{
			// The ## markers keep standard image keys apart from other keys in the same image
			// list.
			return "##" + Key + "##";
		}

		#endregion

		#region GetSimilarArrivalTreeItemImageKey(Object)

		/// <summary>
		/// Gets similar arrival tree item's image key for the given object.
		/// </summary>
		/// <param name="Object">Object to get its similar image key.</param>
		/// <returns>Similar image key of the object.</returns>
		public static string GetSimilarArrivalTreeItemImageKey(object Object)
		{
			// More specific checks must stay earlier: a type that matches several of these gets
			// the first key.
			if (Object is CTableInfo)
				return "Table";
			else
			if (Object is CBaseViewInfo)
				return "View";
			else
			if (Object is CPartInfo || Object is CPartManagerInfo)
				return "Part";
			else
			if (Object is CReportInfo)
				return "Report";
			else
			if (Object is CBaseCommandInfo)
				return "Command";
			else
			if (Object is CChildObjectInfo)
				return "ChildObject";
			else
			if (Object is CFormInfo)
				return "Form";
			return "Unknown";
		}

		#endregion

		#region GetArrivalTreeItemStandardImage(Key)

		/// <summary>
		/// Gets the arrival tree item standard image matched with the given key.
		/// </summary>
		/// <param name="Key">Key of the arrival tree item standard image to get.</param>
		/// <returns>Arrival tree item standard image matched with the given key.</returns>
		public static Image GetArrivalTreeItemStandardImage(string Key)
		{
			switch (Key)
			{
				case "Table":
					return Properties.Resources.table;
				case "View":
					return Properties.Resources.table_view;
				case "Part":
					return Properties.Resources.text_code;
				case "Report":
					return Properties.Resources.BO_Reports;
				case "Command":
					return Properties.Resources.events16x16;
				case "ChildObject":
					return Properties.Resources.component;
				case "Form":
					return Properties.Resources.Form;
				// Category has an image but no object maps to it; it is reached only by key.
				case "Category":
					return Properties.Resources.Category;
				default:
					return Properties.Resources.BO_Unknown;
			}
		}

		/// <summary>
		/// Gets similar arrival tree item standard image for the given object.
		/// </summary>
		/// <param name="Object">Object to get its similar standard image.</param>
		/// <returns>Arrival tree item standard image matched with the given object.</returns>
		public static Image GetArrivalTreeItemStandardImage(object Object)
		{
			return GetArrivalTreeItemStandardImage(GetSimilarArrivalTreeItemImageKey(Object));
		}

		#endregion

		#region GetArrivalTreeItemStandardImageResourceName(Key, Enabled)

		/// <summary>
		/// Gets the resource name of the arrival tree item standard image matched with the given key.
		/// </summary>
		/// <param name="Key">Key of the arrival tree item standard image resource name to get.</param>
		/// <param name="Enabled">Enabled state of the image.</param>
		/// <returns>Resource name of the arrival tree item standard image matched with the given key.</returns>
		public static string GetArrivalTreeItemStandardImageResourceName(string Key, bool Enabled)
		{
			switch (Key)
			{
				case "Table":
					return Enabled ? TableImage : TableImage_Disabled;
				case "View":
					return Enabled ? ViewImage : ViewImage_Disabled;
				case "Part":
					return Enabled ? PartImage : PartImage_Disabled;
				case "Report":
					return Enabled ? ReportImage : ReportImage_Disabled;
				case "Command":
					return Enabled ? CommandImage : CommandImage_Disabled;
				case "ChildObject":
					return Enabled ? ChildObjectImage : ChildObjectImage_Disabled;
				case "Form":
					return Enabled ? FormImage : FormImage_Disabled;
				case "Category":
					return Enabled ? CategoryImage : CategoryImage_Disabled;
				default:
					return Enabled ? UnknownImage : UnknownImage_Disabled;
			}
		}

		/// <summary>
		/// Gets the enabled resource name of the arrival tree item standard
		/// image matched with the given key.
		/// </summary>
		/// <param name="Key">Key of the arrival tree item standard image resource name to get.</param>
		/// <returns>Resource name of the arrival tree item standard image matched with the given key.</returns>
		public static string GetArrivalTreeItemStandardImageResourceName(string Key)
		{
			return GetArrivalTreeItemStandardImageResourceName(Key, true);
		}

		/// <summary>
		/// Gets similar arrival tree item standard image resource name for the given object.
		/// </summary>
		/// <param name="Object">Object to get its similar standard image resource name.</param>
		/// <param name="Enabled">Enabled state of the image.</param>
		/// <returns>Resource name of the arrival tree item standard image matched with the given object.</returns>
		public static string GetArrivalTreeItemStandardImageResourceName(object Object, bool Enabled)
		{
			return GetArrivalTreeItemStandardImageResourceName(GetSimilarArrivalTreeItemImageKey(Object), Enabled);
		}

		/// <summary>
		/// Gets similar enabled arrival tree item standard image resource name for the given object.
		/// </summary>
		/// <param name="Object">Object to get its similar standard image resource name.</param>
		/// <returns>Resource name of the arrival tree item standard image matched with the given object.</returns>
		public static string GetArrivalTreeItemStandardImageResourceName(object Object)
		{
			return GetArrivalTreeItemStandardImageResourceName(Object, true);
		}

		#endregion

		#region FillArrivalTreeItemStandardImages(Images)

		/// <summary>
		/// Fills given image list with the arrival tree images.
		/// </summary>
		/// <param name="Images">Image list to fill.</param>
		public static void FillArrivalTreeItemStandardImages(ImageList Images)
		{
			CProjectInfoHelper.AddImage(ref Images, GetArrivalTreeItemStandardImageKey("Table"), GetArrivalTreeItemStandardImage("Table"));
			CProjectInfoHelper.AddImage(ref Images, GetArrivalTreeItemStandardImageKey("View"), GetArrivalTreeItemStandardImage("View"));
			CProjectInfoHelper.AddImage(ref Images, GetArrivalTreeItemStandardImageKey("Part"), GetArrivalTreeItemStandardImage("Part"));
			CProjectInfoHelper.AddImage(ref Images, GetArrivalTreeItemStandardImageKey("Report"), GetArrivalTreeItemStandardImage("Report"));
			CProjectInfoHelper.AddImage(ref Images, GetArrivalTreeItemStandardImageKey("Command"), GetArrivalTreeItemStandardImage("Command"));
			CProjectInfoHelper.AddImage(ref Images, GetArrivalTreeItemStandardImageKey("ChildObject"), GetArrivalTreeItemStandardImage("ChildObject"));
			CProjectInfoHelper.AddImage(ref Images, GetArrivalTreeItemStandardImageKey("Form"), GetArrivalTreeItemStandardImage("Form"));
			CProjectInfoHelper.AddImage(ref Images, GetArrivalTreeItemStandardImageKey("Category"), GetArrivalTreeItemStandardImage("Category"));
			CProjectInfoHelper.AddImage(ref Images, GetArrivalTreeItemStandardImageKey("Unknown"), GetArrivalTreeItemStandardImage("Unknown"));
		}

		#endregion

		#region GetArrivalTreeItemStandardImageIndex(Images, Key)

		/// <summary>
		/// Gets image index of the arrival tree item standard image matched with the given key.
		/// </summary>
		/// <param name="Images">Image list contains the image.</param>
		/// <param name="Key">Key of the arrival tree item standard image to get its image index.</param>
		/// <returns>Image index of the arrival tree item image.</returns>
		public static int GetArrivalTreeItemStandardImageIndex(ImageList Images, string Key)
		{
			// IndexOfKey returns -1 when FillArrivalTreeItemStandardImages was never called on
			// this list.
			return Images.Images.IndexOfKey(GetArrivalTreeItemStandardImageKey(Key));
		}

		/// <summary>
		/// Gets similar arrival tree item standard image index for the given object.
		/// </summary>
		/// <param name="Images">Image list contains the image.</param>
		/// <param name="Object">Object to get its similar standard image resource name.</param>
		/// <returns>Image index of the arrival tree item standard image matched with the given object.</returns>
		public static int GetArrivalTreeItemStandardImageIndex(ImageList Images, object Object)
		{
			return GetArrivalTreeItemStandardImageIndex(Images, GetSimilarArrivalTreeItemImageKey(Object));
		}

		#endregion

		#endregion

		#region Users Methods

		#region GetUsers(ProjectAdapter, ProjectInfo, RowView, Users)

		/// <summary>
		/// Gets user vs user name list for the given project and/or users.
		/// </summary>
		/// <param name="ProjectAdapter">Project adapter.</param>
		/// <param name="ProjectInfo">Project info which is adapted to project adapter.</param>
		/// <param name="RowView">Row view of the tuplet which is wanted to get its owner name.</param>
		/// <param name="Users">User nos wanted to be got its name.</param>
		/// <returns>User vs user name list.</returns>
		public static DataTable GetUsers(CProjectAdapterBase ProjectAdapter, CProjectInfo ProjectInfo, DataRowView RowView, params int[] Users)
		{
			CTableInfo TableInfo = ProjectAdapter.DesignerProjectInfo.Tables["Users"];
			CFieldInfoList FieldInfoList = new CFieldInfoList(new CFieldInfo[] { TableInfo.Fields["UserNo"], TableInfo.Fields["UserName"] });

			CConditionInfo ConditionInfo = new CConditionInfo(TableInfo.Fields);
			ConditionInfo.LogicOperator = CLogicOperator.And;
			// Users are limited to the given project, and the user numbers are ORed inside a
			// group.
			CConditionItemInfo.Create(ConditionInfo, TableInfo.Fields["ProjectNo"], ProjectInfo.No);
			CConditionGroupInfo ConditionGroupInfo = CConditionGroupInfo.Create(ConditionInfo, CLogicOperator.Or);
			List <int> Processed = new List<int>();
			int Current;
			foreach (int Item in Users)
			{
				// Zero and duplicate user numbers are dropped, so (5,5,0) queries only user 5.
				Current = Item;
				if (Current != 0 && !Processed.Contains(Current))
					Processed.Add(Current);
			}
			foreach (int Item in Processed)
			{
				Current = Item;
				CConditionItemInfo.Create(ConditionInfo, ConditionGroupInfo, TableInfo.Fields["UserNo"], Current);
			}
			// With no user numbers the query is still made, because the project condition alone
			// makes the filter usable. In that case every user of the project is loaded.
			if (ConditionInfo.IsUsable())
				return ProjectAdapter.LoadDataObject(TableInfo, FieldInfoList, ConditionInfo);
			return null;
		}

		#endregion

		#region GetUserName(Table, UserNo)

		/// <summary>
		/// Gets user name from given user vs user name list for the given user no.
		/// </summary>
		/// <param name="Table">User vs user name list.</param>
		/// <param name="UserNo">User no wanted to be got its name.</param>
		/// <returns>User name for the given user no.</returns>
		public static string GetUserName(DataTable Table, int UserNo)
		{
			int RowIndex = CDataSearch.Search(Table, "UserNo", UserNo);
			if (RowIndex != -1)
				return Table.DefaultView[RowIndex]["UserName"].ToString();
			else
				return "<" + UserNo + ">";
		}

		#endregion

		#region GetRecordInfo(ProjectAdapter, ProjectInfo, RowView, RowIDText, AddDateTimeText, AddUserNameText, EditDateTimeText, EditUserNameText)

		/// <summary>
		/// Gets texts about date times and row ids of the given project's row.
		/// </summary>
		/// <param name="ProjectAdapter">Project adapter.</param>
		/// <param name="ProjectInfo">Project info which is adapted to project adapter.</param>
		/// <param name="RowView">Row view contains row id and date times to get text.</param>
		/// <param name="RowIDText">Row ID text.</param>
		/// <param name="AddDateTimeText">Added date time text.</param>
		/// <param name="AddUserNameText">Add user name text.</param>
		/// <param name="EditDateTimeText">Edited date time text.</param>
		/// <param name="EditUserNameText">Edit user name text.</param>
		public static void GetRecordInfo(CProjectAdapterBase ProjectAdapter, CProjectInfo ProjectInfo, DataRowView RowView, ref string RowIDText, ref string AddDateTimeText, ref string AddUserNameText, ref string EditDateTimeText, ref string EditUserNameText)
		{
			int RowID = CUtils.GetNotNullIntValue(RowView[CProjectInfoHelper.RowIDField.Name]);
			DateTime AddDateTime = CUtils.GetNotNullDateTimeValue(RowView[CProjectInfoHelper.RowAddDateTimeField.Name]);
			int AddUserNo = CUtils.GetNotNullIntValue(RowView[CProjectInfoHelper.RowAddUserNoField.Name]);
			DateTime EditDateTime = CUtils.GetNotNullDateTimeValue(RowView[CProjectInfoHelper.RowEditDateTimeField.Name]);
			int EditUserNo = CUtils.GetNotNullIntValue(RowView[CProjectInfoHelper.RowEditUserNoField.Name]);
			DataTable UsersTable = GetUsers(ProjectAdapter, ProjectInfo, RowView, AddUserNo, EditUserNo);
			RowIDText = RowID.ToString();
			// Dates up to the year 1900 count as unset, which covers the default value produced
			// for nulls.
			if (AddDateTime.Year > 1900)
				AddDateTimeText = AddDateTime.ToLongDateString() + " " + AddDateTime.ToLongTimeString();
			// The edit time is shown only when it differs from the add time, so a record that was
			// never edited shows no edit time.
			if (AddDateTime != EditDateTime && EditDateTime.Year > 1900)
				EditDateTimeText = EditDateTime.ToLongDateString() + " " + EditDateTime.ToLongTimeString();
			if (UsersTable != null)
			{
				// Zero user numbers leave the output text as the caller supplied it.
				if (AddUserNo != 0)
					AddUserNameText = GetUserName(UsersTable, AddUserNo);
				if (EditUserNo != 0)
					EditUserNameText = GetUserName(UsersTable, EditUserNo);
			}
		}

		#endregion

		#endregion

		#region Form Events Methods

		#region GetRecordListFormStandartCommandEnabled(CommandType, RecordList, RowExists)

		/// <summary>
		/// Gets a value that is true if the given 'CommandType' is enabled (with respect to 'RecordList').
		/// </summary>
		/// <param name="CommandType">Command type to determine whether enable.</param>
		/// <param name="RecordList">Part table within record list.</param>
		/// <param name="RowExists">True if there is any row for record list data object.</param>
		/// <returns></returns>
		public static bool GetRecordListFormStandartCommandEnabled(CRecordListFormStandardCommandType CommandType, CDataObjectBase RecordList, bool RowExists)
		{
			switch (CommandType)
			{
				case CRecordListFormStandardCommandType.New:
					return RecordList.CanAdd;
				case CRecordListFormStandardCommandType.View:
					return RecordList.HasViewRight && RowExists;
				case CRecordListFormStandardCommandType.ViewExtended:
					return RecordList.HasViewRight && RowExists;
				case CRecordListFormStandardCommandType.Delete:
					return RecordList.CanDelete && RowExists;
				case CRecordListFormStandardCommandType.Copy:
					return RecordList.CanAdd && RowExists;
				case CRecordListFormStandardCommandType.PasteAdd:
					// PasteAdd follows FormUp and PasteEdit follows FormDown. They are enabled
					// only when a neighbouring row exists in that direction.
					return RecordList.CanEdit && GetRecordListFormStandartCommandEnabled(CRecordListFormStandardCommandType.MoveUp, RecordList, RowExists);
				case CRecordListFormStandardCommandType.PasteEdit:
					return RecordList.CanEdit && GetRecordListFormStandartCommandEnabled(CRecordListFormStandardCommandType.MoveDown, RecordList, RowExists);
				case CRecordListFormStandardCommandType.First:
					// Top and Bottom are disabled when already on the first or last row. For
					// example, with 5 rows at position 4, Bottom is disabled.
					return RowExists && RecordList.Position != 0;
				case CRecordListFormStandardCommandType.MoveUp:
					return CDataHelper.HasNextRow(RecordList.ActiveCount, RecordList.Position, false);
				case CRecordListFormStandardCommandType.MoveDown:
					return CDataHelper.HasNextRow(RecordList.ActiveCount, RecordList.Position, true);
				case CRecordListFormStandardCommandType.Last:
					return RowExists && RecordList.Position != RecordList.ActiveCount - 1;
				case CRecordListFormStandardCommandType.SortAscendant:
					return RowExists;
				case CRecordListFormStandardCommandType.SortDescendant:
					return RowExists;
				case CRecordListFormStandardCommandType.SortAscendantWithCaption:
					return RowExists;
				case CRecordListFormStandardCommandType.SortDescendantWithCaption:
					return RowExists;
				default:
					// Unlisted command types are always enabled.
					return true;
			}
		}

		#endregion

		#region GetPartFormStandardCommandEnabled(CommandType, Part, Table, IsMainTable, RowExists, NewRow)

		/// <summary>
		/// Gets a value that is true if the given 'CommandType' is enabled (with respect to 'Part', 'Table', 'IsMainTable', 'RowExists' and 'NewRow').
		/// </summary>
		/// <param name="CommandType">Command type to determine whether enable.</param>
		/// <param name="Part">Part in which command will be executed (if so).</param>
		/// <param name="Table">Table object of command which will be executed (if so).</param>
		/// <param name="IsMainTable">Table is main table of part form or not.</param>
		/// <param name="RowExists">True if there is any row for part form table object.</param>
		/// <param name="NewRow">Whether the row is empty/new or not.</param>
		/// <returns></returns>
		public static bool GetPartFormStandardCommandEnabled(CPartFormStandardCommandType CommandType, CPartBase Part, CDataObjectBase Table, bool IsMainTable, bool RowExists, bool NewRow)
		{
			CPartTableInfo TableInfo = Table.ObjectInfo as CPartTableInfo;
			switch (CommandType)
			{
				case CPartFormStandardCommandType.Load:
					// Load needs add rights on the active row, plus one of three things: real data
					// on the main table; a visual table with no parent; or a parent with an active
					// row where the relation is OneToMany or the table is still empty.
					return
						Table.CanAddOnActiveRowView &&
						(
							Part.RealData &&
							IsMainTable ||
							TableInfo.Visual &&
							TableInfo.ParentTableInfo == null ||
							TableInfo.ParentTableInfo != null &&
							GetDataObject(Part.Data.Tables[TableInfo.ParentTableInfo.TableIndex]).ActiveRowView != null &&
							(
								TableInfo.ParentTableRelationType == CParentTableRelationType.OneToMany ||
								Table.ActiveCount == 0
							)
						);
				case CPartFormStandardCommandType.Add:
					return
						Table.HasViewRight &&
						!IsMainTable &&
						RowExists;
				case CPartFormStandardCommandType.New:
				case CPartFormStandardCommandType.Save:
					return
						Table.CanEditOnActiveRowView &&
						Part.RealData &&
						(CheckPartModifiedForModifiedInteractiveButtons ? Part.Modified : true);
				case CPartFormStandardCommandType.SaveAndLoad:
					// SaveAndLoad needs both Save and Load to be enabled.
					return
						GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.Save, Part, Table, IsMainTable, RowExists, NewRow) &&
						GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.Load, Part, Table, IsMainTable, RowExists, NewRow);
				case CPartFormStandardCommandType.EmptyRow:
				case CPartFormStandardCommandType.InsertEmptyRow:
				case CPartFormStandardCommandType.Copy:
				case CPartFormStandardCommandType.Paste:
					return
						Table.CanEditOnActiveRowView &&
						!IsMainTable;
				case CPartFormStandardCommandType.Delete:
					return
						Table.CanDeleteOnActiveRowView &&
						Part.RealData &&
						(
							IsMainTable && !NewRow ||
							!IsMainTable && RowExists
						);
				case CPartFormStandardCommandType.Remove:
					return
						Table.CanDelete &&
						!IsMainTable &&
						RowExists;
				case CPartFormStandardCommandType.Refresh:
					return
						Part.RealData &&
						IsMainTable &&
						!NewRow;
				case CPartFormStandardCommandType.Duplicate:
					return
						Table.CanAddOnActiveRowView &&
						RowExists &&
						TableInfo.CopyableWithParentTable;
				case CPartFormStandardCommandType.Next:
					return
						Table.CanEdit &&
						!IsMainTable &&
						CDataHelper.HasNextRow(Table.ActiveCount, Table.Position, false);
				case CPartFormStandardCommandType.Previous:
					return
						Table.CanEdit &&
						!IsMainTable &&
						CDataHelper.HasNextRow(Table.ActiveCount, Table.Position, true);
				case CPartFormStandardCommandType.First:
					return
						Table.HasViewRight &&
						(
							Part.RealData &&
							IsMainTable ||
							!IsMainTable &&
							RowExists &&
							Table.Position != 0
						);
				case CPartFormStandardCommandType.MasterNextWithoutNew:
					return
						Table.HasViewRight &&
						(
							Part.RealData &&
							IsMainTable &&
							!NewRow ||
							CDataHelper.HasNextRow(Table.ActiveCount, Table.Position, false)
						);
				case CPartFormStandardCommandType.MasterPreviousWithoutNew:
					return
						Table.HasViewRight &&
						(
							Part.RealData &&
							IsMainTable &&
							!NewRow ||
							CDataHelper.HasNextRow(Table.ActiveCount, Table.Position, true)
						);
				case CPartFormStandardCommandType.Last:
					return
						Table.HasViewRight &&
						(
							Part.RealData &&
							IsMainTable ||
							!IsMainTable &&
							RowExists &&
							Table.Position != Table.ActiveCount - 1
						);
				case CPartFormStandardCommandType.EditMode:
					// EditMode and EditStop swap with the part's ReadOnly state, so only one of
					// them is enabled at a time.
					return
						Table.HasViewRight &&
						!Part.ReadOnly;
				case CPartFormStandardCommandType.EditStop:
					return
						Table.HasEditRightOnActiveRowView &&
						Part.ReadOnly;
				case CPartFormStandardCommandType.ViewMode:
					return
						Table.HasViewRight &&
						RowExists &&
						!NewRow;
				case CPartFormStandardCommandType.ViewExtended:
					return Table.HasViewRight && RowExists;
				case CPartFormStandardCommandType.Print:
					return Table.HasViewRight && RowExists;
				default:
					return true;
			}
		}

		#endregion

		#region CanShowRemoveButton(New, Open, TableInfo, FormTableInfo)

		/// <summary>
		/// Gets a value that is true if the given 'TableInfo' can show remove button
		/// (with respect to 'New', 'Open' and FormTableInfo).
		/// </summary>
		/// <param name="New">Part form is new or not.</param>
		/// <param name="Open">Part form is loaded or not.</param>
		/// <param name="TableInfo">Part table info.</param>
		/// <param name="FormTableInfo">Main table info of part form.</param>
		/// <returns>True if the given 'TableInfo' can show remove button.</returns>
		public static bool CanShowRemoveButton(bool New, bool Open, CPartTableInfo TableInfo, CPartTableInfo FormTableInfo)
		{
			// Remove is shown only on detail tables of a form that is neither new nor open.
			return !New && !Open && (TableInfo != FormTableInfo);
		}

		#endregion

		#endregion

		#region Parameter Methods

		#region GetCultureFromLanguageNo(ProjectAdapter, LanguageNo)

		/// <summary>
		/// Gets culture info of the given 'LanguageNo' from languages table.
		/// </summary>
		/// <param name="ProjectAdapter">Project adapter to load languages table.</param>
		/// <param name="LanguageNo">Language no to get culture info.</param>
		/// <returns>Culture info of the given 'LanguageNo'.</returns>
		public static CultureInfo GetCultureFromLanguageNo(CProjectAdapterBase ProjectAdapter, int LanguageNo)
		{
			CTableInfo TableInfo = ProjectAdapter.DesignerProjectInfo.Tables["Languages"];
			DataTable LanguagesTable = ProjectAdapter.LoadDataObject(TableInfo, new CConditionInfo(TableInfo.Fields, new CConditionItemInfo[] { new CConditionItemInfo(TableInfo["LanguageNo"], LanguageNo) }));
			// The culture comes from the first matching row. A missing language gives null, and a
			// null CultureCode fails the cast or the lookup.
			if (LanguagesTable.DefaultView.Count > 0)
				return CultureInfo.GetCultureInfo((string) LanguagesTable.DefaultView[0]["CultureCode"]);
			return null;
		}

		#endregion

		#endregion

		#region CalculatePartTableReadOnly(TableInfo, Table, ParentTable)

		/// <summary>
		/// Calculates read only info of the given table from given 'TableInfo' and 'ParentTable'.
		/// </summary>
		/// <param name="TableInfo">Table info for read only.</param>
		/// <param name="Table">Table info instance to calculate read only if needed.</param>
		/// <param name="ParentTable">Parent table of 'Table' to calculate read only if needed.</param>
		/// <returns>Read only info of the given table.</returns>
		public static CPartTableReadOnlyType CalculatePartTableReadOnly<TObjectInfo>(CPartTableInfo TableInfo, CDataObjectBase<TObjectInfo> Table, CDataObjectBase<TObjectInfo> ParentTable)
			where TObjectInfo : CDataObjectInfo
		{
			// Table-level ReadOnly wins outright as Table; the parent expression is only tested
			// when that gives None, and the table's own expression only when both earlier steps
			// give None, so a Table result is never downgraded to Row.
			CPartTableReadOnlyType Result = TableInfo.ReadOnly ? CPartTableReadOnlyType.Table : CPartTableReadOnlyType.None;
			if (Result == CPartTableReadOnlyType.None && ParentTable != null && TableInfo.HasParentTableReadOnlyExpression && ParentTable.ActiveRowView != null)
				Result = ParentTable.ControlCondition(TableInfo.ParentTableReadOnlyExpression, ParentTable.ActiveRowView) ? CPartTableReadOnlyType.Table : CPartTableReadOnlyType.None;
			if (Result == CPartTableReadOnlyType.None && Table != null && TableInfo.HasReadOnlyExpression && Table.ActiveRowView != null)
				Result = Table.ControlCondition(TableInfo.ReadOnlyExpression, Table.ActiveRowView) ? CPartTableReadOnlyType.Row : CPartTableReadOnlyType.None;
			return Result;
		}

		/// <summary>
		/// Calculates read only info of the given table from given 'TableInfo'.
		/// </summary>
		/// <param name="TableInfo">Table info for read only.</param>
		/// <param name="Table">Table info instance to calculate read only if needed.</param>
		/// <returns>Read only info of the given table.</returns>
		public static CPartTableReadOnlyType CalculatePartTableReadOnly<TObjectInfo>(CPartTableInfo TableInfo, CDataObjectBase<TObjectInfo> Table)
			where TObjectInfo : CDataObjectInfo
		{
			return CalculatePartTableReadOnly<TObjectInfo>(TableInfo, Table, null);
		}

		#endregion

		#region GetHaveNoRightMessage(Object)

		/// <summary>
		/// Gets have no right message for the given Object.
		/// </summary>
		/// <param name="Object">Object to get have no right message.</param>
		/// <returns>Have no right message for the given Object.</returns>
		public static string GetHaveNoRightMessage(object Object)
		{
			// A null object gives just the resource text, with no leading " - ".
			return (Object != null ? Object + " - " : "") + Properties.Resources.strHaveNoRight;
		}

		#endregion

		#region Command Methods

		#region GetParameterCommandValue(Parameters, SqlBuilder, e)

		/// <summary>
		/// Gets value from parameter value list for the given command info.
		/// </summary>
		/// <param name="Parameters">Parameter value list.</param>
		/// <param name="SqlBuilder">Sql builder to convert value to sql text.</param>
		/// <param name="e">Event arguments contains command info and command text.</param>
		/// <returns>Value from parameter value list for the given command info.</returns>
		public static string GetParameterCommandValue(CParameterItemValueList Parameters, CSqlBuilder SqlBuilder, CGetCustomCommandValueEventArgs e)
		{
			string Result = "";
			// Only GetParameter and GetParameterValue are handled. For any other command, e.Found
			// is left unchanged and an empty string is returned.
			if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetParameter") || CUtils.InvariantCompare(e.CommandInfo.Name, "GetParameterValue"))
			{
				e.CommandInfo.CheckParameterCount(1);
				CParameterItemValue Parameter = Parameters[e.CommandInfo.Parameters[0]];
				if (Parameter == null)
					throw new CProjectException(
						"Komut parametresinde belirtilen parametre bulunamadı !" + Environment.NewLine +
						"CommandName = " + e.CommandInfo.Name + Environment.NewLine +
						"ParameterName = " + e.CommandInfo.Parameters[0]);

				if (Parameter.Value is Array)
				{
					Array Values = Parameter.Value as Array;
					// A range with at least two values becomes "low AND high" for use after
					// BETWEEN. Other arrays become a comma list for IN, for example "1, 2, 3".
					if (Parameter.Item.ValueType == CParameterValueType.Range && Values.Length >= 2)
						Result = SqlBuilder.GetSqlValue(Values.GetValue(0), Parameter.Item.SystemType) + " AND " + SqlBuilder.GetSqlValue(Values.GetValue(1), Parameter.Item.SystemType);
					else
						foreach (object Value in Values)
						{
							if (!string.IsNullOrEmpty(Result))
								Result += ", ";
							Result += SqlBuilder.GetSqlValue(Value, Parameter.Item.SystemType);
						}
				}
				else
					Result = SqlBuilder.GetSqlValue(Parameter.Value, Parameter.Item.SystemType);

				// Found is set only after the value was built, so a failed lookup leaves it false.
				e.Found = true;
			}
			return Result;
		}

		#endregion

		#endregion

		#region Audit Methods

		#region GetAuditObjectInfo(DataObject, Part, ObjectInfo)

		/// <summary>
		/// Gets audit object info.
		/// </summary>
		/// <param name="DataObject">Data object can be used to get adapter and data.</param>
		/// <param name="Part">Used if 'DataObject' is null.</param>
		/// <param name="ObjectInfo">Output.</param>
		public static void GetAuditObjectInfo(CDataObjectBase DataObject, CPartBase Part, ref CNamedObject ObjectInfo)
		{
			// The audit row must hold ObjectProjectNo and ObjectNo as int and ObjectType as short;
			// the casts throw on other types or DBNull. DataObject is always used here, despite
			// the Part description.
			int ObjectProjectNo = (int) DataObject.ActiveRowView["ObjectProjectNo"];
			CProjectInfo ProjectInfo = DataObject.ProjectAdapter.Projects.GetByNo(ObjectProjectNo);
			if (ProjectInfo == null)
				throw new CProjectException(
					"Denetim verisine ait proje bulunamadı !" + Environment.NewLine +
					"ProjectNo = " + ObjectProjectNo);
			CProjectObjectType ObjectType = (CProjectObjectType) ((short) DataObject.ActiveRowView["ObjectType"]);
			int ObjectNo = (int) DataObject.ActiveRowView["ObjectNo"];
			ObjectInfo = ProjectInfo.GetObjectInfo(ObjectType, ObjectNo);
			if (ObjectInfo == null)
				throw new CProjectException(
					"Denetim verisine ait nesne bulunamadı !" + Environment.NewLine +
					"ObjectType = " + ObjectType + Environment.NewLine +
					"ObjectNo = " + ObjectNo);
		}

		/// <summary>
		/// Gets audit object info and data.
		/// </summary>
		/// <param name="DataObject">Data object can be used to get adapter and data.</param>
		/// <param name="Part">Used if 'DataObject' is null.</param>
		/// <param name="ObjectInfo">Output.</param>
		/// <param name="Data">Output.</param>
		public static void GetAuditObjectInfoAndData(CDataObjectBase DataObject, CPartBase Part, ref CNamedObject ObjectInfo, ref string Data)
		{
			CProjectHelper.GetAuditObjectInfo(DataObject, Part, ref ObjectInfo);
			Data = "";
			// With a part, the data is read from its active row. Otherwise it is reloaded by
			// RowID, because the list may not hold the Data column.
			if (Part != null)
				Data = CUtils.GetNotNullStringValue(Part.ActiveRowView["Data"]);
			else
			{
				DataTable DataTable = DataObject.ProjectAdapter.LoadDataObject(DataObject.ObjectInfo, new CFieldInfoList(new CFieldInfo[] { DataObject.ObjectInfo["Data"] }),
					new CConditionInfo(DataObject.ObjectInfo.Fields, new CConditionItemInfo[] {
						new CConditionItemInfo(DataObject.ObjectInfo[CProjectInfoHelper.RowIDField.Name], DataObject.ActiveRowView[CProjectInfoHelper.RowIDField.Name]) }));
				if (DataTable != null && DataTable.DefaultView.Count > 0)
					Data = CUtils.GetNotNullStringValue(DataTable.DefaultView[0]["Data"]);
			}
			// Empty audit data is an error, since there is nothing to restore.
			if (string.IsNullOrEmpty(Data))
				throw new CProjectException(
					"Denetim verisine ait veri boş !" + Environment.NewLine +
					"ObjectType = " + ObjectInfo.GetType().Name + Environment.NewLine +
					"ObjectNo = " + ObjectInfo.No);
			if (ObjectInfo is CPartInfo)
			{
				CPartInfo PartInfo = ObjectInfo as CPartInfo;
				// A part without a main table form cannot be shown, so this is rejected here.
				if (PartInfo.MainTableInfo.ControlInfo.TableFormInfo == null)
					throw new CProjectException(
						Properties.Resources.strPartMainTableFormNotAssigned + Environment.NewLine +
						"ObjectType = " + ObjectInfo.GetType().Name + Environment.NewLine +
						"ObjectNo = " + ObjectInfo.No);
			}
		}

		#endregion

		#endregion

		#region Table Methods

		#region IsAcceptableRecordList(ObjectInfo, IsRecordList)

		/// <summary>
		/// Gets a value that is true if given 'IsRecordList' is true and
		/// given 'ObjectInfo' is part record list.
		/// </summary>
		/// <param name="ObjectInfo">Object Info.</param>
		/// <param name="IsRecordList">True if is record list.</param>
		/// <returns>True if given 'IsRecordList' is true and given 'ObjectInfo' is part record list.</returns>
		public static bool IsAcceptableRecordList(CDataObjectInfo ObjectInfo, bool IsRecordList)
		{
			return (IsRecordList && ObjectInfo is CPartTableInfo && (ObjectInfo as CPartTableInfo).PartInfo.MainTableInfo == ObjectInfo);
		}

		#endregion

		#endregion

		#region File Methods

		#region ExportTableAsCSV(ObjectInfo, Table, Writer)

		/// <summary>
		/// Exports given 'Table' as CSV (comma separated values format) to the given 'Writer'
		/// argument. Only suitable fields of the given 'ObjectInfo' is written to the given
		/// 'Writer'. If 'ObjectInfo' is null, all fields is written.
		/// </summary>
		/// <param name="ObjectInfo">Object info contains fields.</param>
		/// <param name="Table">Table to be exported.</param>
		/// <param name="Writer">Text writer instance.</param>
		public static void ExportTableAsCSV(CDataObjectInfo ObjectInfo, DataTable Table, TextWriter Writer)
		{
			// NOTE: Byte order mask is added as first character for UTF-7 and UTF-8
			Writer.Write('\uFEFF');

			CFieldInfoList ExportedFields = new CFieldInfoList();
			if (ObjectInfo != null)
			{
				// Only editor-suitable fields that really exist as columns are exported, in the
				// field list's order.
				foreach (CFieldInfo Field in ObjectInfo.Fields.SuitableRecordListEditorFields)
					if (Table.Columns.Contains(Field.Name))
						ExportedFields.Add(Field);
			}
			else
				for (int I = 0; I < Table.Columns.Count; I++)
					ExportedFields.Add(new CFieldInfo(I + 1, Table.Columns[I].ColumnName, Table.Columns[I].ColumnName, CProjectInfoHelper.ToDataType(Table.Columns[I].DataType)));

			// Values are separated by tabs despite the CSV name, and no value is quoted or
			// escaped, so tabs or line breaks inside values break the columns.
			string Seperator = "\t";
			for (int I = 0; I < ExportedFields.Count; I++)
			{
				Writer.Write(ExportedFields[I].Caption);
				if (I != ExportedFields.Count - 1)
					Writer.Write(Seperator);
			}
			Writer.Write(Writer.NewLine);
			for (int I = 0; I < Table.DefaultView.Count; I++)
			{
				DataRowView RowView = Table.DefaultView[I];
				for (int J = 0; J < ExportedFields.Count; J++)
				{
					object Value = RowView[ExportedFields[J].Name];
					// Constant values turn into captions and multicultural strings into the
					// current culture's text; other values are written with
					// TextWriter.Write(object).
					if (!CUtils.IsNull(Value))
						if (ExportedFields[J].ConstantInfo != null)
						{
							CConstantValue ConstantValue = ExportedFields[J].GetConstantValue(Value);
							if (ConstantValue != null)
								Value = ConstantValue.Caption;
						}
						else
						if (ExportedFields[J].IsString)
							Value = new CMultiCulturalText(Value.ToString()).CurrentCultureText.Value;
					Writer.Write(Value);
					if (J != ExportedFields.Count - 1)
						Writer.Write(Seperator);
				}
				// No line break follows the last row.
				if (I != Table.DefaultView.Count - 1)
					Writer.Write(Writer.NewLine);
			}
		}

		/// <summary>
		/// Exports given 'Table' as CSV (comma separated values format) to the given 'Writer'
		/// argument.
		/// </summary>
		/// <param name="Table">Table to be exported.</param>
		/// <param name="Writer">Text writer instance.</param>
		public static void ExportTableAsCSV(DataTable Table, TextWriter Writer)
		{
			ExportTableAsCSV(null, Table, Writer);
		}

		#endregion

		#region CorrectTurkishI(Value)

		/// <summary>
		/// Corrects turkish i characters and returns new string which contains correct turkish i characters.
		/// </summary>
		/// <param name="Value">Text to be corrected</param>
		/// <returns>Corrected new text.</returns>
		public static string CorrectTurkishI(string Value)
		{
			return Value.Replace('ı', 'i').Replace('I', 'i');
		}

		#endregion

		#endregion

		#region Windows Forms Methods

		#region CreateTimer(Tick, Interval, Enabled, Tag)

		/// <summary>
		/// Creates windows forms timer instance with the given arguments.
		/// </summary>
		/// <param name="Tick">Delegate to be called.</param>
		/// <param name="Interval">Timer interval in milliseconds.</param>
		/// <param name="Enabled">True if timer should be enabled.</param>
		/// <param name="Tag">An arbitrary object to store in timer.</param>
		/// <returns>Timer instance with the given arguments.</returns>
		public static Timer CreateTimer(EventHandler Tick = null, int Interval = 1, bool Enabled = true, object Tag = null)
		{
			// Interval defaults to 1 ms and Enabled to true, so by default the tick fires on the
			// next message loop pass. Combine it with GetTimerTagAndDispose for one-shot use.
			Timer Result = new Timer();
			if (Tick != null)
				Result.Tick += Tick;
			Result.Interval = Interval;
			Result.Enabled = Enabled;
			Result.Tag = Tag;
			return Result;
		}

		#endregion

		#endregion

		#region Assembly Methods

		#region SaveAssembly(ProjectAdapter, ProjectInfo, Object, Assembly)

		/// <summary>
		/// Saves given object's assembly to the database.
		/// </summary>
		/// <param name="ProjectAdapter">Project adapter.</param>
		/// <param name="ProjectInfo">Project info which is adapted to project adapter.</param>
		/// <param name="Object">Object which's assembly is to be saved.</param>
		/// <param name="Assembly">Assembly text.</param>
		public static void SaveAssembly(CProjectAdapterBase ProjectAdapter, CProjectInfo ProjectInfo, ICompileableObject Object, byte[] Assembly)
		{
			CTableInfo TableInfo = null;
			DataTable Table = null;
			string IDFieldName = "";
			if (Object is CProjectInfo)
			{
				TableInfo = ProjectAdapter.DesignerProjectInfo.Tables["Projects"];
				IDFieldName = "ProjectNo";
			}
			else if (Object is CTableInfo)
			{
				TableInfo = ProjectAdapter.DesignerProjectInfo.Tables["Tables"];
				IDFieldName = "TableNo";
			}
			else if (Object is CPartInfo)
			{
				TableInfo = ProjectAdapter.DesignerProjectInfo.Tables["Parts"];
				IDFieldName = "PartNo";
			}
			else if (Object is CPartManagerInfo)
			{
				TableInfo = ProjectAdapter.DesignerProjectInfo.Tables["PartManagers"];
				IDFieldName = "ManagerNo";
			}
			else
				throw new CProjectException(
					"Assemby'nin kayıt edileceği nesne uygun değil !" + Environment.NewLine +
					"Object = " + Object);

			// The row is found by project number together with the object's own number field; only
			// the key and Assembly columns are loaded.
			Table = ProjectAdapter.LoadDataObject(TableInfo,
				new CFieldInfoList(new CFieldInfo[] { TableInfo.KeyFieldInfo, TableInfo["Assembly"] }),
				new CConditionInfo(TableInfo.Fields, new CConditionItemInfo[] {
					new CConditionItemInfo(TableInfo["ProjectNo"], ProjectInfo.No),
					new CConditionItemInfo(TableInfo[IDFieldName], ((INumberedObject) Object).No) }));
			// A missing designer row means the object was never saved, and the assembly is not
			// stored.
			if (Table.DefaultView.Count == 0)
				throw new CProjectException(
					"Derlenen scriptlerin verisi bulunamadı !" + Environment.NewLine +
					"Object = " + Object);

			CScriptHelper.SetAssemblyToField(Table.DefaultView[0], Assembly, "Assembly");
			ProjectAdapter.UpdateTable(TableInfo, Table);
		}

		#endregion

		#region CompileObject(ProjectAdapter, ProjectNo, ObjectType, ObjectNo)

		/// <summary>
		/// Compiles the given object.
		/// </summary>
		/// <param name="ProjectAdapter">Project adapter.</param>
		/// <param name="ProjectNo">Project info no which is adapted to project adapter.</param>
		/// <param name="ObjectType">Object type to be compiled.</param>
		/// <param name="ObjectNo">Object no to be compiled.</param>
		public static void CompileObject(CProjectAdapterBase ProjectAdapter, int ProjectNo, CCompileableObjectType ObjectType, int ObjectNo)
		{
			// An independent project info is created without scripts loaded, so compiling does not
			// affect the adapter's loaded projects.
			CProjectInfo ProjectInfo = ProjectAdapter.Projects.CreateIndependentProjectInfo(ProjectNo, CProjectInfoState.Compiling);
			try
			{
				// Every compiled assembly is saved through this callback, under the project that
				// raised it.
				ProjectInfo.Projects.AfterCompile = (sender, e) => CProjectHelper.SaveAssembly(ProjectAdapter, sender as CProjectInfo, e.Object, e.Assembly);
				// Unknown object types compile nothing, and a wrong number makes GetByNo return
				// null and throw.
				switch (ObjectType)
				{
					case CCompileableObjectType.Project:
						ProjectInfo.Projects.GetByNo(ObjectNo).Compile();
						break;
					case CCompileableObjectType.Table:
						ProjectInfo.Tables.GetByNo(ObjectNo).Compile();
						break;
					case CCompileableObjectType.Part:
						ProjectInfo.Parts.GetByNo(ObjectNo).Compile();
						break;
					case CCompileableObjectType.PartManager:
						ProjectInfo.PartManagers.GetByNo(ObjectNo).Compile();
						break;
				}
			}
			finally
			{
				// The script domain is unloaded even when compiling fails.
				ProjectInfo.Projects.UnloadScriptDomain();
			}
		}

		/// <summary>
		/// Compiles the given part configuration row.
		/// </summary>
		/// <param name="ProjectAdapter">Project adapter.</param>
		/// <param name="PartInfo">Part info of the configuration row.</param>
		/// <param name="RowView">Row view which is wanted to be compiled.</param>
		public static void CompileObject(CProjectAdapterBase ProjectAdapter, CPartInfo PartInfo, DataRowView RowView)
		{
			// A part not named after one of the four designer tables falls back to compiling
			// project 0.
			CCompileableObjectType ObjectType = CCompileableObjectType.Project;
			int ObjectNo = 0;
			if (CUtils.InvariantCompare(PartInfo.Name, "Projects"))
			{
				ObjectType = CCompileableObjectType.Project;
				ObjectNo = (int) RowView["ProjectNo"];
			}
			else
			if (CUtils.InvariantCompare(PartInfo.Name, "Tables"))
			{
				ObjectType = CCompileableObjectType.Table;
				ObjectNo = (int) RowView["TableNo"];
			}
			else
			if (CUtils.InvariantCompare(PartInfo.Name, "Parts"))
			{
				ObjectType = CCompileableObjectType.Part;
				ObjectNo = (int) RowView["PartNo"];
			}
			else
			if (CUtils.InvariantCompare(PartInfo.Name, "PartManagers"))
			{
				ObjectType = CCompileableObjectType.PartManager;
				ObjectNo = (int) RowView["ManagerNo"];
			}
			// ProjectNo is always read from the row, so every configuration row must carry that
			// column.
			CompileObject(ProjectAdapter, (int) RowView["ProjectNo"], ObjectType, ObjectNo);
		}

		#endregion

		#endregion
	}
}
