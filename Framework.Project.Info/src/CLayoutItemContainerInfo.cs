/*
 * Describes a tabbed layout group: its tab pages as a named list, header and multi-line settings
 * that start at Default, and the selected page kept both by name and by object. The two selection
 * properties are independent, so setting one does not update the other.
 */
namespace Framework.Project.Info
{
	public class CLayoutTabbedGroupInfo : CLayoutItemContainerInfo
	{
		protected CDefaultBoolean FShowTabHeader = CDefaultBoolean.Default;
		protected CDefaultBoolean FMultiLine = CDefaultBoolean.Default;
		protected string FSelectedTabPageName = "";
		protected CLayoutGroupInfo FSelectedTabPage = null;
		/// <summary>
		/// Created with the instance, so TabPages is non-null unless it is replaced with null.
		/// </summary>
		protected CNamedObjectList<CLayoutGroupInfo> FTabPages = new CNamedObjectList<CLayoutGroupInfo>();

		public CLayoutTabbedGroupInfo() { }

		public CDefaultBoolean ShowTabHeader
		{
			get { return FShowTabHeader; }
			set { FShowTabHeader = value; }
		}

		public CDefaultBoolean MultiLine
		{
			get { return FMultiLine; }
			set { FMultiLine = value; }
		}

		public string SelectedTabPageName
		{
			get { return FSelectedTabPageName; }
			set { FSelectedTabPageName = value; }
		}

		public CLayoutGroupInfo SelectedTabPage
		{
			get { return FSelectedTabPage; }
			set { FSelectedTabPage = value; }
		}

		public CNamedObjectList<CLayoutGroupInfo> TabPages
		{
			get { return FTabPages; }
			set { FTabPages = value; }
		}
	}

	public abstract class CLayoutItemContainerInfo : CLayoutItemInfo
	{
		protected CLayoutItemContainerInfo() : base() { }
	}
}
