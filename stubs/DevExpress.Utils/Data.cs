// Stand-in for the DevExpress Data library (DevExpress.Data namespace): only the enums the callers
// in this tree use, written from those callers. Not the vendor's code.
namespace DevExpress.Data
{
	/// <summary>Summary kinds. Framework.Project.Info.CSummaryItemType maps onto these one step lower, None apart.</summary>
	public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

	/// <summary>Sort order; Framework.Project.Info.COrderType maps onto these one step higher.</summary>
	public enum ColumnSortOrder { None, Ascending, Descending }
}
