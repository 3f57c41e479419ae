// Stand-in for the DevExpress web library: the filterable-property interface a grid column
// implements to give filter UIs its caption (written from CGridViewCustomDataColumn). Not the vendor's code.
namespace DevExpress.Web.ASPxEditors
{
	public interface IFilterablePropertyInfo
	{
		string DisplayName { get; }
	}
}
