/*
 * Builds SQL SELECT commands for data-object descriptions. GetObjectSelect picks a builder by the
 * object's runtime info type, and each per-type builder forwards to a shared GetSelect overload.
 * When Order is true, the sort list comes from the object's OrderedFields. Each type has a family
 * of overloads that fill in defaults: the field list becomes the object's own Fields, the filter
 * becomes null and Order becomes true. The Sql variants render the built command to text with
 * ToSql for the builder's DatabaseType. GetSelectUnManaged runs its work under a lock on SyncRoot.
 */
using System;
using Framework.Utils;
using Framework.Data;
using Framework.Data.Sql;
using Framework.Project.Info;

namespace Framework.Project.Data
{
	//Class
	public partial class CSqlBuilder
	{
		//Public
		public Framework.Data.Sql.CSqlSelectCommand GetObjectSelect(CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter, Boolean Order)
		{
			// The type tests run top to bottom and the first match wins. If one of these info
			// types derives from another, the more specific test must stay above it, or objects of
			// that type would be routed to the more general builder. A null ObjectInfo fails every
			// is test and reaches the final fallback.
			if (ObjectInfo is CPartTableInfo) return GetPartTableSelect(ObjectInfo as CPartTableInfo, Fields, Filter, Order);
			if (ObjectInfo is CTableInfo) return GetTableSelect(ObjectInfo as CTableInfo, Fields, Filter, Order);
			if (ObjectInfo is CViewInfo) return GetViewSelect(ObjectInfo as CViewInfo, Fields, Filter, Order);
			if (ObjectInfo is CManagedViewInfo) return GetManagedViewSelect(ObjectInfo as CManagedViewInfo, Fields, Filter, Order);
			if (ObjectInfo is CUnitedViewInfo) return GetUnitedViewSelect(ObjectInfo as CUnitedViewInfo, Fields, Filter, Order);
			if (ObjectInfo is CPartManagerInfo) return GetPartManagerSelect(ObjectInfo as CPartManagerInfo, Fields, Filter, Order);
			// This fallback is used for any type not listed above and for null. Order is not
			// passed to it, so the caller's ordering request is dropped for such objects.
			return GetSelect(ObjectInfo, Fields, Filter);
		}
		/// <summary>
		/// Forwards with a null filter, so the result is unfiltered but still honours the caller's
		/// Order flag.
		/// </summary>
		public CSqlSelectCommand GetObjectSelect(CDataObjectInfo ObjectInfo, CFieldInfoList Fields, Boolean Order)
		{
			return GetObjectSelect(ObjectInfo, Fields, null, Order);
		}
		/// <summary>
		/// Convenience form that keeps the filter and defaults Order to true, so the object's
		/// OrderedFields are applied.
		/// </summary>
		public CSqlSelectCommand GetObjectSelect(CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter)
		{
			return GetObjectSelect(ObjectInfo, Fields, Filter, true);
		}
		/// <summary>
		/// Unfiltered and ordered: it chains through the three-argument form with a null filter,
		/// which in turn supplies Order = true.
		/// </summary>
		public CSqlSelectCommand GetObjectSelect(CDataObjectInfo ObjectInfo, CFieldInfoList Fields)
		{
			return GetObjectSelect(ObjectInfo, Fields, null);
		}
		/// <summary>
		/// Uses the object's own Fields as the column list. This dereferences ObjectInfo, so a null
		/// argument throws NullReferenceException here instead of reaching the fallback branch.
		/// </summary>
		public CSqlSelectCommand GetObjectSelect(CDataObjectInfo ObjectInfo, CConditionInfo Filter, Boolean Order)
		{
			return GetObjectSelect(ObjectInfo, ObjectInfo.Fields, Filter, Order);
		}
		public CSqlSelectCommand GetObjectSelect(CDataObjectInfo ObjectInfo, Boolean Order)
		{
			// The cast is needed because a bare null would match both the CFieldInfoList and the
			// CConditionInfo overload with a Boolean, and the call would not compile.
			return GetObjectSelect(ObjectInfo, (CConditionInfo)null, Order);
		}
		public CSqlSelectCommand GetObjectSelect(CDataObjectInfo ObjectInfo, CConditionInfo Filter)
		{
			return GetObjectSelect(ObjectInfo, Filter, true);
		}
		public CSqlSelectCommand GetObjectSelect(CDataObjectInfo ObjectInfo)
		{
			// The cast again picks the CConditionInfo overload over the CFieldInfoList one. The
			// result is all of the object's fields, no filter and ordering on.
			return GetObjectSelect(ObjectInfo, (CConditionInfo)null);
		}
		public String GetObjectSelectSql(CDataObjectInfo ObjectInfo, Boolean Order)
		{
			// Builds the command and then renders it with this builder's DatabaseType, so the same
			// object can give different SQL text for different database types.
			return GetObjectSelect(ObjectInfo, Order).ToSql(DatabaseType);
		}
		/// <summary>
		/// No Sql overload accepts a filter. Every rendered statement here is unfiltered, and this
		/// one is also ordered.
		/// </summary>
		public String GetObjectSelectSql(CDataObjectInfo ObjectInfo)
		{
			return GetObjectSelectSql(ObjectInfo, true);
		}

		public Framework.Data.Sql.CSqlSelectCommand GetTableSelect(CTableInfo TableInfo, CFieldInfoList Fields, CConditionInfo Filter, Boolean Order)
		{
			// TableInfo supplies only the ordering list. The column source reaches GetSelect only
			// through Fields, and the object is not passed along. When Order is false, null is
			// passed in place of the order list.
			return GetSelect(Fields, Filter, "", Order ? TableInfo.OrderedFields : null);
		}
		public CSqlSelectCommand GetTableSelect(CTableInfo TableInfo, CFieldInfoList Fields, Boolean Order)
		{
			// Explicit null filter with a caller-chosen order; the other table overloads reach the
			// four-argument form through here or through the Filter overload.
			return GetTableSelect(TableInfo, Fields, null, Order);
		}
		public CSqlSelectCommand GetTableSelect(CTableInfo TableInfo, CFieldInfoList Fields, CConditionInfo Filter)
		{
			// Defaults Order to true, so TableInfo.OrderedFields is used as the sort list.
			return GetTableSelect(TableInfo, Fields, Filter, true);
		}
		public CSqlSelectCommand GetTableSelect(CTableInfo TableInfo, CFieldInfoList Fields)
		{
			return GetTableSelect(TableInfo, Fields, null);
		}
		public CSqlSelectCommand GetTableSelect(CTableInfo TableInfo, CConditionInfo Filter, Boolean Order)
		{
			// Selects every field the table describes, taken from TableInfo.Fields. A null
			// TableInfo throws here.
			return GetTableSelect(TableInfo, TableInfo.Fields, Filter, Order);
		}
		public CSqlSelectCommand GetTableSelect(CTableInfo TableInfo, Boolean Order)
		{
			// The cast resolves the null between the CFieldInfoList and CConditionInfo overloads
			// that both take a Boolean.
			return GetTableSelect(TableInfo, (CConditionInfo)null, Order);
		}
		public CSqlSelectCommand GetTableSelect(CTableInfo TableInfo, CConditionInfo Filter)
		{
			return GetTableSelect(TableInfo, Filter, true);
		}
		public CSqlSelectCommand GetTableSelect(CTableInfo TableInfo)
		{
			// Casting to CConditionInfo selects the filter overload, which gives all table fields,
			// no filter and Order true.
			return GetTableSelect(TableInfo, (CConditionInfo)null);
		}
		public String GetTableSelectSql(CTableInfo TableInfo, CFieldInfoList Fields, Boolean Order)
		{
			// The three-argument GetTableSelect supplies a null filter before rendering with
			// DatabaseType.
			return GetTableSelect(TableInfo, Fields, Order).ToSql(DatabaseType);
		}
		public String GetTableSelectSql(CTableInfo TableInfo, CFieldInfoList Fields)
		{
			return GetTableSelectSql(TableInfo, Fields, true);
		}
		public String GetTableSelectSql(CTableInfo TableInfo, Boolean Order)
		{
			// Defaults the column list to TableInfo.Fields before rendering.
			return GetTableSelectSql(TableInfo, TableInfo.Fields, Order);
		}
		public String GetTableSelectSql(CTableInfo TableInfo)
		{
			return GetTableSelectSql(TableInfo, true);
		}

		public Framework.Data.Sql.CSqlSelectCommand GetPartTableSelect(CPartTableInfo TableInfo, CFieldInfoList Fields, CConditionInfo Filter, Boolean Order)
		{
			// Unlike the plain table and view builders, this passes TableInfo itself to GetSelect
			// along with the fields, so that overload receives the object as well as its columns.
			return GetSelect(TableInfo, Fields, Filter, "", Order ? TableInfo.OrderedFields : null);
		}
		public CSqlSelectCommand GetPartTableSelect(CPartTableInfo TableInfo, CFieldInfoList Fields, Boolean Order)
		{
			// Explicit null filter; ordering still follows the caller's flag.
			return GetPartTableSelect(TableInfo, Fields, null, Order);
		}
		public CSqlSelectCommand GetPartTableSelect(CPartTableInfo TableInfo, CFieldInfoList Fields, CConditionInfo Filter)
		{
			return GetPartTableSelect(TableInfo, Fields, Filter, true);
		}
		public CSqlSelectCommand GetPartTableSelect(CPartTableInfo TableInfo, CFieldInfoList Fields)
		{
			return GetPartTableSelect(TableInfo, Fields, null);
		}
		public CSqlSelectCommand GetPartTableSelect(CPartTableInfo TableInfo, CConditionInfo Filter, Boolean Order)
		{
			// Uses the part table's own Fields; a null TableInfo throws on this access.
			return GetPartTableSelect(TableInfo, TableInfo.Fields, Filter, Order);
		}
		public CSqlSelectCommand GetPartTableSelect(CPartTableInfo TableInfo, Boolean Order)
		{
			// The cast keeps the null from being ambiguous between the field-list and filter
			// overloads.
			return GetPartTableSelect(TableInfo, (CConditionInfo)null, Order);
		}
		public CSqlSelectCommand GetPartTableSelect(CPartTableInfo TableInfo, CConditionInfo Filter)
		{
			return GetPartTableSelect(TableInfo, Filter, true);
		}
		public CSqlSelectCommand GetPartTableSelect(CPartTableInfo TableInfo)
		{
			return GetPartTableSelect(TableInfo, (CConditionInfo)null);
		}
		public String GetPartTableSelectSql(CPartTableInfo TableInfo, CFieldInfoList Fields, Boolean Order)
		{
			// Rendered without a filter, because the three-argument overload supplies null.
			return GetPartTableSelect(TableInfo, Fields, Order).ToSql(DatabaseType);
		}
		public String GetPartTableSelectSql(CPartTableInfo TableInfo, CFieldInfoList Fields)
		{
			return GetPartTableSelectSql(TableInfo, Fields, true);
		}
		public String GetPartTableSelectSql(CPartTableInfo TableInfo, Boolean Order)
		{
			return GetPartTableSelectSql(TableInfo, TableInfo.Fields, Order);
		}
		public String GetPartTableSelectSql(CPartTableInfo TableInfo)
		{
			return GetPartTableSelectSql(TableInfo, true);
		}

		public Framework.Data.Sql.CSqlSelectCommand GetViewSelect(CViewInfo ViewInfo, CFieldInfoList Fields, CConditionInfo Filter, Boolean Order)
		{
			// Same shape as GetTableSelect. ViewInfo contributes only OrderedFields, and is not
			// itself handed to GetSelect.
			return GetSelect(Fields, Filter, "", Order ? ViewInfo.OrderedFields : null);
		}
		public CSqlSelectCommand GetViewSelect(CViewInfo ViewInfo, CFieldInfoList Fields, Boolean Order)
		{
			return GetViewSelect(ViewInfo, Fields, null, Order);
		}
		public CSqlSelectCommand GetViewSelect(CViewInfo ViewInfo, CFieldInfoList Fields, CConditionInfo Filter)
		{
			return GetViewSelect(ViewInfo, Fields, Filter, true);
		}
		public CSqlSelectCommand GetViewSelect(CViewInfo ViewInfo, CFieldInfoList Fields)
		{
			return GetViewSelect(ViewInfo, Fields, null);
		}
		public CSqlSelectCommand GetViewSelect(CViewInfo ViewInfo, CConditionInfo Filter, Boolean Order)
		{
			// Defaults the column list to the view's own Fields.
			return GetViewSelect(ViewInfo, ViewInfo.Fields, Filter, Order);
		}
		public CSqlSelectCommand GetViewSelect(CViewInfo ViewInfo, Boolean Order)
		{
			// The cast disambiguates the null filter from a null field list.
			return GetViewSelect(ViewInfo, (CConditionInfo)null, Order);
		}
		public CSqlSelectCommand GetViewSelect(CViewInfo ViewInfo, CConditionInfo Filter)
		{
			return GetViewSelect(ViewInfo, Filter, true);
		}
		public CSqlSelectCommand GetViewSelect(CViewInfo ViewInfo)
		{
			return GetViewSelect(ViewInfo, (CConditionInfo)null);
		}
		public String GetViewSelectSql(CViewInfo ViewInfo, CFieldInfoList Fields, Boolean Order)
		{
			// Unfiltered view select rendered with the builder's DatabaseType.
			return GetViewSelect(ViewInfo, Fields, Order).ToSql(DatabaseType);
		}
		public String GetViewSelectSql(CViewInfo ViewInfo, CFieldInfoList Fields)
		{
			return GetViewSelectSql(ViewInfo, Fields, true);
		}
		public String GetViewSelectSql(CViewInfo ViewInfo, Boolean Order)
		{
			return GetViewSelectSql(ViewInfo, ViewInfo.Fields, Order);
		}
		public String GetViewSelectSql(CViewInfo ViewInfo)
		{
			return GetViewSelectSql(ViewInfo, true);
		}

		public CSqlSelectCommand GetManagedViewSelect(CManagedViewInfo ViewInfo, CFieldInfoList Fields, CConditionInfo Filter, Boolean Order)
		{
			// Uses the full GetSelect overload. Selection type, top-selection type and amount,
			// grouping columns, group summary type and group filter all come from ViewInfo,
			// whatever the caller asks for. Order controls only the final sort list. The two empty
			// strings sit where GetSelectUnManaged takes UnManagedFilter and UnManagedGroupFilter.
			return GetSelect(ViewInfo.SelectionType, ViewInfo.GetTopSelectionType(), ViewInfo.GetSelectionAmount(), ViewInfo, Fields, Filter, "", ViewInfo.GroupedFields, ViewInfo.GroupSummaryType, ViewInfo.GroupFilter, "", Order ? ViewInfo.OrderedFields : null);
		}
		public CSqlSelectCommand GetManagedViewSelect(CManagedViewInfo ViewInfo, CFieldInfoList Fields, Boolean Order)
		{
			// Null filter; grouping and top-selection settings still come from ViewInfo.
			return GetManagedViewSelect(ViewInfo, Fields, null, Order);
		}
		public CSqlSelectCommand GetManagedViewSelect(CManagedViewInfo ViewInfo, CFieldInfoList Fields, CConditionInfo Filter)
		{
			return GetManagedViewSelect(ViewInfo, Fields, Filter, true);
		}
		public CSqlSelectCommand GetManagedViewSelect(CManagedViewInfo ViewInfo, CFieldInfoList Fields)
		{
			return GetManagedViewSelect(ViewInfo, Fields, null);
		}
		public CSqlSelectCommand GetManagedViewSelect(CManagedViewInfo ViewInfo, CConditionInfo Filter, Boolean Order)
		{
			// Uses ViewInfo.Fields as the column list, which requires a non-null ViewInfo.
			return GetManagedViewSelect(ViewInfo, ViewInfo.Fields, Filter, Order);
		}
		public CSqlSelectCommand GetManagedViewSelect(CManagedViewInfo ViewInfo, Boolean Order)
		{
			// The cast chooses the filter overload over the field-list one.
			return GetManagedViewSelect(ViewInfo, (CConditionInfo)null, Order);
		}
		public CSqlSelectCommand GetManagedViewSelect(CManagedViewInfo ViewInfo, CConditionInfo Filter)
		{
			return GetManagedViewSelect(ViewInfo, Filter, true);
		}
		public CSqlSelectCommand GetManagedViewSelect(CManagedViewInfo ViewInfo)
		{
			return GetManagedViewSelect(ViewInfo, (CConditionInfo)null);
		}
		public String GetManagedViewSelectSql(CManagedViewInfo ViewInfo, CFieldInfoList Fields, Boolean Order)
		{
			// Renders the unfiltered, optionally ordered managed-view select.
			return GetManagedViewSelect(ViewInfo, Fields, Order).ToSql(DatabaseType);
		}
		public String GetManagedViewSelectSql(CManagedViewInfo ViewInfo, CFieldInfoList Fields)
		{
			return GetManagedViewSelectSql(ViewInfo, Fields, true);
		}
		public String GetManagedViewSelectSql(CManagedViewInfo ViewInfo, Boolean Order)
		{
			return GetManagedViewSelectSql(ViewInfo, ViewInfo.Fields, Order);
		}
		public String GetManagedViewSelectSql(CManagedViewInfo ViewInfo)
		{
			return GetManagedViewSelectSql(ViewInfo, true);
		}

		public CSqlSelectCommand GetUnitedViewSelect(CUnitedViewInfo ViewInfo, CFieldInfoList Fields, CConditionInfo Filter, Boolean Order)
		{
			// Takes exactly the same arguments from ViewInfo as GetManagedViewSelect, so both
			// kinds of view produce the same query shape for the same settings.
			return GetSelect(ViewInfo.SelectionType, ViewInfo.GetTopSelectionType(), ViewInfo.GetSelectionAmount(), ViewInfo, Fields, Filter, "", ViewInfo.GroupedFields, ViewInfo.GroupSummaryType, ViewInfo.GroupFilter, "", Order ? ViewInfo.OrderedFields : null);
		}
		public CSqlSelectCommand GetUnitedViewSelect(CUnitedViewInfo ViewInfo, CFieldInfoList Fields, Boolean Order)
		{
			return GetUnitedViewSelect(ViewInfo, Fields, null, Order);
		}
		public CSqlSelectCommand GetUnitedViewSelect(CUnitedViewInfo ViewInfo, CFieldInfoList Fields, CConditionInfo Filter)
		{
			return GetUnitedViewSelect(ViewInfo, Fields, Filter, true);
		}
		public CSqlSelectCommand GetUnitedViewSelect(CUnitedViewInfo ViewInfo, CFieldInfoList Fields)
		{
			return GetUnitedViewSelect(ViewInfo, Fields, null);
		}
		public CSqlSelectCommand GetUnitedViewSelect(CUnitedViewInfo ViewInfo, CConditionInfo Filter, Boolean Order)
		{
			// Defaults the columns to the united view's own Fields.
			return GetUnitedViewSelect(ViewInfo, ViewInfo.Fields, Filter, Order);
		}
		public CSqlSelectCommand GetUnitedViewSelect(CUnitedViewInfo ViewInfo, Boolean Order)
		{
			// The cast resolves the null filter argument between the two Boolean overloads.
			return GetUnitedViewSelect(ViewInfo, (CConditionInfo)null, Order);
		}
		public CSqlSelectCommand GetUnitedViewSelect(CUnitedViewInfo ViewInfo, CConditionInfo Filter)
		{
			return GetUnitedViewSelect(ViewInfo, Filter, true);
		}
		public CSqlSelectCommand GetUnitedViewSelect(CUnitedViewInfo ViewInfo)
		{
			return GetUnitedViewSelect(ViewInfo, (CConditionInfo)null);
		}
		public String GetUnitedViewSelectSql(CUnitedViewInfo ViewInfo, CFieldInfoList Fields, Boolean Order)
		{
			// Unfiltered united-view select rendered for DatabaseType.
			return GetUnitedViewSelect(ViewInfo, Fields, Order).ToSql(DatabaseType);
		}
		public String GetUnitedViewSelectSql(CUnitedViewInfo ViewInfo, CFieldInfoList Fields)
		{
			return GetUnitedViewSelectSql(ViewInfo, Fields, true);
		}
		public String GetUnitedViewSelectSql(CUnitedViewInfo ViewInfo, Boolean Order)
		{
			return GetUnitedViewSelectSql(ViewInfo, ViewInfo.Fields, Order);
		}
		public String GetUnitedViewSelectSql(CUnitedViewInfo ViewInfo)
		{
			return GetUnitedViewSelectSql(ViewInfo, true);
		}

		public CSqlSelectCommand GetPartManagerSelect(CPartManagerInfo ManagerInfo, CFieldInfoList Fields, CConditionInfo Filter, Boolean Order)
		{
			// Selection type is fixed to CRecordSelectionType.All, and grouping is switched off:
			// no group fields, CGroupSummaryType.None and no group filter. Top-selection type and
			// amount still come from ManagerInfo, so a row limit set on it still applies.
			return GetSelect(CRecordSelectionType.All, ManagerInfo.GetTopSelectionType(), ManagerInfo.GetSelectionAmount(), ManagerInfo, Fields, Filter, "", null, CGroupSummaryType.None, null, "", Order ? ManagerInfo.OrderedFields : null);
		}
		public CSqlSelectCommand GetPartManagerSelect(CPartManagerInfo ManagerInfo, CFieldInfoList Fields, Boolean Order)
		{
			// Null filter; the caller's Order flag decides whether ManagerInfo.OrderedFields sorts
			// the rows.
			return GetPartManagerSelect(ManagerInfo, Fields, null, Order);
		}
		public CSqlSelectCommand GetPartManagerSelect(CPartManagerInfo ManagerInfo, CFieldInfoList Fields, CConditionInfo Filter)
		{
			return GetPartManagerSelect(ManagerInfo, Fields, Filter, true);
		}
		public CSqlSelectCommand GetPartManagerSelect(CPartManagerInfo ManagerInfo, CFieldInfoList Fields)
		{
			return GetPartManagerSelect(ManagerInfo, Fields, null);
		}
		public CSqlSelectCommand GetPartManagerSelect(CPartManagerInfo ManagerInfo, CConditionInfo Filter, Boolean Order)
		{
			// Uses ManagerInfo.Fields as the column list; a null ManagerInfo throws here.
			return GetPartManagerSelect(ManagerInfo, ManagerInfo.Fields, Filter, Order);
		}
		public CSqlSelectCommand GetPartManagerSelect(CPartManagerInfo ManagerInfo, Boolean Order)
		{
			// The cast keeps the null from matching the CFieldInfoList overload.
			return GetPartManagerSelect(ManagerInfo, (CConditionInfo)null, Order);
		}
		public CSqlSelectCommand GetPartManagerSelect(CPartManagerInfo ManagerInfo, CConditionInfo Filter)
		{
			return GetPartManagerSelect(ManagerInfo, Filter, true);
		}
		public CSqlSelectCommand GetPartManagerSelect(CPartManagerInfo ManagerInfo)
		{
			return GetPartManagerSelect(ManagerInfo, (CConditionInfo)null);
		}
		public String GetPartManagerSelectSql(CPartManagerInfo ManagerInfo, CFieldInfoList Fields, Boolean Order)
		{
			// Renders the unfiltered part-manager select with the builder's DatabaseType.
			return GetPartManagerSelect(ManagerInfo, Fields, Order).ToSql(DatabaseType);
		}
		public String GetPartManagerSelectSql(CPartManagerInfo ManagerInfo, CFieldInfoList Fields)
		{
			return GetPartManagerSelectSql(ManagerInfo, Fields, true);
		}
		public String GetPartManagerSelectSql(CPartManagerInfo ManagerInfo, Boolean Order)
		{
			return GetPartManagerSelectSql(ManagerInfo, ManagerInfo.Fields, Order);
		}
		public String GetPartManagerSelectSql(CPartManagerInfo ManagerInfo)
		{
			return GetPartManagerSelectSql(ManagerInfo, true);
		}

		//Public
		public CSqlSelectCommand GetSelectUnManaged(CRecordSelectionType SelectionType, CRecordTopSelectionType TopSelectionType, Int32 SelectionAmount, CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter, String UnManagedFilter, CFieldInfoList Groups, CGroupSummaryType GroupSummaryType, CConditionInfo GroupFilter, String UnManagedGroupFilter, COrderedFieldInfoList Orders)
		{
			// Callers that lock on the same SyncRoot are run one at a time. Returning from inside
			// the lock releases it on exit, including when the call throws.
			lock (SyncRoot)
			{
				// Every argument is passed through unchanged; the build itself happens in the
				// synchronized method.
				return SynchronizedGetSelectUnManaged(SelectionType, TopSelectionType, SelectionAmount, ObjectInfo, Fields, Filter, UnManagedFilter, Groups, GroupSummaryType, GroupFilter, UnManagedGroupFilter, Orders);
			}
		}
	}
}
