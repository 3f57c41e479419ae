// Stand-in for the DevExpress ASP.NET tree list (DevExpress.Web.ASPxTreeList): a control that builds
// nodes from its data source by KeyFieldName/ParentFieldName and renders a plain table of them (one row
// per node, indented by level). Written from the callers in this tree; not the vendor's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;

namespace DevExpress.Web.ASPxTreeList
{
	public enum TreeListEditMode { Inline, EditForm, EditFormAndDisplayNode, PopupEditForm }
	public enum TreeListPagerMode { ShowAllNodes, ShowPager }

	public class TreeListColumn : PropertiesBase
	{
		readonly AppearanceStyle FCellStyle = new AppearanceStyle();
		readonly AppearanceStyle FHeaderStyle = new AppearanceStyle();

		public string Name { get; set; }
		public string Caption { get; set; }
		public string ToolTip { get; set; }
		public bool Visible { get; set; } = true;
		public int VisibleIndex { get; set; } = -1;
		public Unit Width { get; set; }
		public AppearanceStyle CellStyle { get { return FCellStyle; } }
		public AppearanceStyle HeaderStyle { get { return FHeaderStyle; } }
		public ASPxTreeList TreeList { get; internal set; }

		public override string ToString() { return string.IsNullOrEmpty(Caption) ? Name : Caption; }
	}

	public class TreeListDataColumn : TreeListColumn
	{
		EditPropertiesBase FPropertiesEdit;

		public TreeListDataColumn() { }

		public string FieldName { get; set; }
		public bool ReadOnly { get; set; }
		/// <summary>
		/// Kept but never applied in this stub: nodes render in data-source order, while the
		/// library sorts sibling nodes by their columns' sort order.
		/// </summary>
		public ColumnSortOrder SortOrder { get; set; }

		protected virtual EditPropertiesBase CreateEditProperties() { return new TextBoxProperties(); }

		public virtual EditPropertiesBase PropertiesEdit
		{
			get { return FPropertiesEdit ?? (FPropertiesEdit = CreateEditProperties()); }
			set { FPropertiesEdit = value; }
		}
	}

	public class TreeListColumnCollection : Collection<TreeListColumn>
	{
		readonly ASPxTreeList FTreeList;

		public TreeListColumnCollection(ASPxTreeList treeList) { FTreeList = treeList; }

		protected override void InsertItem(int index, TreeListColumn item)
		{
			base.InsertItem(index, item);
			item.TreeList = FTreeList;
		}
	}

	public class TreeListSummaryItem : DevExpress.Web.ASPxGridView.ASPxSummaryItem
	{
		public TreeListSummaryItem() { }
	}

	public class TreeListSummaryCollection : Collection<TreeListSummaryItem> { }

	public class TreeListSettingsBase : PropertiesBase { }

	public class TreeListSettings : TreeListSettingsBase
	{
		public bool ShowColumnHeaders { get; set; } = true;
		/// <summary>
		/// ShowFooter and ShowGroupFooter are ignored here, and Summary items are never computed,
		/// so no footer row is drawn; the library renders footers that hold the summary values.
		/// </summary>
		public bool ShowFooter { get; set; }
		public bool ShowGroupFooter { get; set; }
		/// <summary>
		/// Ignored in this stub, as is PreviewFieldName: no preview row is rendered under a node,
		/// unlike the library.
		/// </summary>
		public bool ShowPreview { get; set; }
		public GridLines GridLines { get; set; } = GridLines.Both;
	}

	public class TreeListSettingsEditing : TreeListSettingsBase
	{
		public TreeListEditMode Mode { get; set; }
	}

	public class TreeListSettingsBehavior : TreeListSettingsBase
	{
		public bool AllowDragDrop { get; set; } = true;
		/// <summary>
		/// Not checked when rendering here: a set FocusedNode gets the FocusedNode style whether or
		/// not this is true, while the library shows a focused node only when this allows it.
		/// </summary>
		public bool AllowFocusedNode { get; set; }
		public bool AutoExpandAllNodes { get; set; }
		public bool AllowSort { get; set; } = true;
	}

	public class TreeListSettingsLoadingPanel : TreeListSettingsBase
	{
		public bool ShowOnPostBacks { get; set; }
		public string Text { get; set; } = "Loading…";
	}

	public class TreeListPagerSummary : TreeListSettingsBase
	{
		public string Text { get; set; } = "Page {0} of {1} ({2} nodes)";
	}

	public class TreeListSettingsPager : TreeListSettingsBase
	{
		readonly TreeListPagerSummary FSummary = new TreeListPagerSummary();

		/// <summary>
		/// Ignored by this stub, which always renders every node in one table; in the library
		/// ShowPager splits the nodes into pages with a pager.
		/// </summary>
		public TreeListPagerMode Mode { get; set; }
		public bool AlwaysShowPager { get; set; }
		public TreeListPagerSummary Summary { get { return FSummary; } }
	}

	public class TreeListSettingsCookies : TreeListSettingsBase
	{
		/// <summary>
		/// Ignored here, so none of the Store settings below has any effect; in the library,
		/// setting this to true keeps the chosen state in a cookie.
		/// </summary>
		public bool Enabled { get; set; }
		public bool StoreColumnsVisibilePosition { get; set; } = true;
		public bool StoreExpandedNodes { get; set; } = true;
		public bool StorePaging { get; set; } = true;
		public bool StoreSelection { get; set; } = true;
		public bool StoreSorting { get; set; } = true;
	}

	public class TreeListStyles : DevExpress.Web.ASPxGridView.StylesSet
	{
		readonly AppearanceStyle FCell = new AppearanceStyle();
		readonly AppearanceStyle FNode = new AppearanceStyle();
		readonly AppearanceStyle FAlternatingNode = new AppearanceStyle();
		readonly AppearanceStyle FFocusedNode = new AppearanceStyle();
		readonly AppearanceStyle FHeader = new AppearanceStyle();

		public AppearanceStyle Cell { get { return FCell; } }
		public AppearanceStyle Node { get { return FNode; } }
		public AppearanceStyle AlternatingNode { get { return FAlternatingNode; } }
		public AppearanceStyle FocusedNode { get { return FFocusedNode; } }
		public AppearanceStyle Header { get { return FHeader; } }
	}

	public class TreeListClientSideEvents : CallbackClientSideEventsBase { }

	/// <summary>A node: its key, data item, parent and children.</summary>
	public class TreeListNode
	{
		readonly List<TreeListNode> FChildNodes = new List<TreeListNode>();

		internal TreeListNode(ASPxTreeList treeList, string key, object dataItem) { TreeList = treeList; Key = key; DataItem = dataItem; }

		public ASPxTreeList TreeList { get; private set; }
		public string Key { get; private set; }
		public object DataItem { get; private set; }
		public TreeListNode ParentNode { get; internal set; }
		public IList<TreeListNode> ChildNodes { get { return FChildNodes; } }
		public bool Expanded { get; set; }

		public int Level
		{
			get { int level = 0; for (TreeListNode node = ParentNode; node != null; node = node.ParentNode) level++; return level; }
		}

		public object GetValue(string fieldName) { return DevExpress.Web.ASPxEditors.ListEditHelper.GetField(DataItem, fieldName); }

		public void Focus() { TreeList.FocusedNode = this; }

		/// <summary>Expands the parents so that the node is shown.</summary>
		public void MakeVisible()
		{
			for (TreeListNode node = ParentNode; node != null; node = node.ParentNode) node.Expanded = true;
		}
	}

	/// <summary>A tree list: renders a table of its nodes in tree order, each indented by its level.</summary>
	public class ASPxTreeList : ASPxDataWebControl
	{
		readonly TreeListColumnCollection FColumns;
		readonly TreeListSummaryCollection FSummary = new TreeListSummaryCollection();
		readonly TreeListSettings FSettings = new TreeListSettings();
		readonly TreeListSettingsEditing FSettingsEditing = new TreeListSettingsEditing();
		readonly TreeListSettingsBehavior FSettingsBehavior = new TreeListSettingsBehavior();
		readonly TreeListSettingsLoadingPanel FSettingsLoadingPanel = new TreeListSettingsLoadingPanel();
		readonly TreeListSettingsPager FSettingsPager = new TreeListSettingsPager();
		readonly TreeListSettingsCookies FSettingsCookies = new TreeListSettingsCookies();
		readonly TreeListStyles FStyles = new TreeListStyles();
		List<TreeListNode> FRoots;

		public ASPxTreeList() : base(HtmlTextWriterTag.Div) { FColumns = new TreeListColumnCollection(this); }

		public TreeListColumnCollection Columns { get { return FColumns; } }
		public TreeListSummaryCollection Summary { get { return FSummary; } }
		public TreeListSettings Settings { get { return FSettings; } }
		public TreeListSettingsEditing SettingsEditing { get { return FSettingsEditing; } }
		public TreeListSettingsBehavior SettingsBehavior { get { return FSettingsBehavior; } }
		public TreeListSettingsLoadingPanel SettingsLoadingPanel { get { return FSettingsLoadingPanel; } }
		public TreeListSettingsPager SettingsPager { get { return FSettingsPager; } }
		public TreeListSettingsCookies SettingsCookies { get { return FSettingsCookies; } }
		public TreeListStyles Styles { get { return FStyles; } }
		protected override ClientSideEventsBase CreateClientSideEvents() { return new TreeListClientSideEvents(); }

		public string KeyFieldName { get; set; }
		public string ParentFieldName { get; set; }
		public string PreviewFieldName { get; set; }
		/// <summary>
		/// Not acted on in this stub: when no columns are added, only an empty header row and
		/// cell-less node rows are rendered, whereas the library creates columns from the data
		/// source's fields.
		/// </summary>
		public bool AutoGenerateColumns { get; set; } = true;
		public bool EnableCallbacks { get; set; } = true;
		public bool EnableCallbackCompression { get; set; }
		public TreeListNode FocusedNode { get; set; }

		/// <summary>The root nodes, built from the data source on first use.</summary>
		public IList<TreeListNode> Nodes
		{
			get
			{
				if (FRoots == null) BuildNodes();
				return FRoots;
			}
		}

		void BuildNodes()
		{
			FRoots = new List<TreeListNode>();
			Dictionary<string, TreeListNode> byKey = new Dictionary<string, TreeListNode>();
			List<KeyValuePair<TreeListNode, string>> parents = new List<KeyValuePair<TreeListNode, string>>();
			int index = 0;
			foreach (object row in DevExpress.Web.ASPxEditors.ListEditHelper.DataRows(DataSource))
			{
				object keyValue = DevExpress.Web.ASPxEditors.ListEditHelper.GetField(row, KeyFieldName);
				string key = keyValue == null || keyValue is DBNull ? "n" + index.ToString(CultureInfo.InvariantCulture) : Convert.ToString(keyValue, CultureInfo.InvariantCulture);
				index++;
				TreeListNode node = new TreeListNode(this, key, row);
				node.Expanded = FSettingsBehavior.AutoExpandAllNodes;
				if (!byKey.ContainsKey(key)) byKey.Add(key, node);
				object parent = DevExpress.Web.ASPxEditors.ListEditHelper.GetField(row, ParentFieldName);
				parents.Add(new KeyValuePair<TreeListNode, string>(node, parent == null || parent is DBNull ? null : Convert.ToString(parent, CultureInfo.InvariantCulture)));
			}
			foreach (KeyValuePair<TreeListNode, string> pair in parents)
			{
				TreeListNode parent;
				if (pair.Value != null && byKey.TryGetValue(pair.Value, out parent) && parent != pair.Key)
				{
					pair.Key.ParentNode = parent;
					parent.ChildNodes.Add(pair.Key);
				}
				else FRoots.Add(pair.Key);
			}
		}

		public override void DataBind()
		{
			FRoots = null;
			base.DataBind();
		}

		public TreeListNode FindNodeByKeyValue(string keyValue)
		{
			return Walk(Nodes).FirstOrDefault(n => n.Key == keyValue);
		}

		static IEnumerable<TreeListNode> Walk(IEnumerable<TreeListNode> nodes)
		{
			foreach (TreeListNode node in nodes)
			{
				yield return node;
				foreach (TreeListNode child in Walk(node.ChildNodes)) yield return child;
			}
		}


		protected override void RenderContents(HtmlTextWriter writer)
		{
			Table table = new Table();
			table.CellPadding = 0;
			table.CellSpacing = 0;
			table.Width = Unit.Percentage(100);
			table.GridLines = FSettings.GridLines;
			List<TreeListColumn> columns = FColumns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex).ToList();
			TableHeaderRow header = new TableHeaderRow();
			header.Visible = FSettings.ShowColumnHeaders;
			header.MergeStyle(FStyles.Header);
			foreach (TreeListColumn column in columns)
			{
				TableHeaderCell cell = new TableHeaderCell();
				cell.Text = HttpUtility.HtmlEncode(column.ToString() ?? "");
				if (!column.Width.IsEmpty) cell.Width = column.Width;
				cell.MergeStyle(column.HeaderStyle);
				header.Cells.Add(cell);
			}
			table.Rows.Add(header);
			int rowIndex = 0;
			AddRows(table, Nodes, columns, ref rowIndex);
			table.RenderControl(writer);
		}

		void AddRows(Table table, IEnumerable<TreeListNode> nodes, List<TreeListColumn> columns, ref int rowIndex)
		{
			foreach (TreeListNode node in nodes)
			{
				TableRow row = new TableRow();
				row.MergeStyle(rowIndex % 2 == 1 ? FStyles.AlternatingNode : FStyles.Node);
				if (node == FocusedNode) row.MergeStyle(FStyles.FocusedNode);
				bool first = true;
				foreach (TreeListColumn column in columns)
				{
					TableCell cell = new TableCell();
					cell.MergeStyle(column.CellStyle);
					cell.MergeStyle(FStyles.Cell);
					TreeListDataColumn dataColumn = column as TreeListDataColumn;
					string text = "";
					if (dataColumn != null)
					{
						object value = node.GetValue(dataColumn.FieldName);
						text = dataColumn.PropertiesEdit != null ? dataColumn.PropertiesEdit.GetDisplayText(value) : Convert.ToString(value, CultureInfo.CurrentCulture);
					}
					text = HttpUtility.HtmlEncode(text ?? "");
					if (first)
					{
						cell.Style["padding-left"] = (node.Level * 16).ToString(CultureInfo.InvariantCulture) + "px";
						first = false;
					}
					cell.Text = text;
					row.Cells.Add(cell);
				}
				table.Rows.Add(row);
				rowIndex++;
				if (node.Expanded) AddRows(table, node.ChildNodes, columns, ref rowIndex);
			}
		}
	}
}
