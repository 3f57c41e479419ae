namespace Framework.Project.Web.Mvc {
	using System;
	using System.Data;
	using System.Text;
	using System.Web;
	using Framework.Project.Adapter.Native;
	using Framework.Project.Common;
	using Framework.Project.Info;
	using Framework.Project.Web.Mvc.Html;
	using Framework.Web;

	/// <summary>
	/// Shows who added and last changed a record, and when, in a small window. The record is
	/// found by its RowID (the key value) in a cached part table, or in a cached record list.
	/// </summary>
	public class CRecordInfoPage : CHttpHandlerBase {
		public const int WindowWidth = 420;
		public const int WindowHeight = 220;

		protected static string strRowID = "Record No";
		protected static string strAdded = "Added";
		protected static string strLastChanged = "Last Changed";
		protected static string strRecordNotFound = "Record not found !";

		public static string GetShowFormScript(string ObjectID, bool IsReadOnlyForm, object KeyValue) {
			return GetShowFormScript(ObjectID, IsReadOnlyForm, 0, KeyValue);
		}

		/// <summary>
		/// Opens the page in a modal window; PartTableNo 0 means the object is a record list.
		/// </summary>
		public static string GetShowFormScript(string ObjectID, bool IsHtml5Browser, int PartTableNo, object KeyValue) {
			string url = CPageBase.GetUrlWithVirtualPath(CWebHelper.GetUrlWithQueryString(Application.RecordInfoPageUrlName,
				new string[] { ObjectIDParameterName, "PartTableNo", KeyValueParameterName },
				ObjectID, PartTableNo, KeyValue));
			return CDataPage.OpenModalWindow(url, WindowWidth, WindowHeight);
		}

		public override void ProcessRequest(HttpContext context) {
			string objectId = (Application.GetParameter<string>(ObjectIDParameterName) ?? "").Replace(" ", "+");
			int partTableNo = Application.GetParameter<int>("PartTableNo");
			object keyValue = Application.GetParameter<object>(KeyValueParameterName);
			// The captions come from the language labels (GetLabelFromMemory), which GetHtmlString loads
			// for the other pages; this page writes its own HTML.
			GetAllLabelFromDB();

			DataRowView row = keyValue == null ? null : FindRow(GetDataObject(objectId, partTableNo), keyValue);

			TableElement table = new TableElement();
			if (row == null)
				table.AddElements(CreateRow(GetLabelFromMemory(strRecordNotFound), ""));
			else if (!CProjectHelper.HasRecordInfo(row.Row.Table))
				// A table without the record info fields (RowID, RowAdd..., RowEdit...) has no add
				// and change data: its key is shown as the record no.
				table.AddElements(CreateRow(GetLabelFromMemory(strRowID), keyValue.ToString()));
			else {
				string rowId = "", addDateTime = "", addUserName = "", editDateTime = "", editUserName = "";
				CProjectHelper.GetRecordInfo(ProjectAdapter, ProjectAdapter.ProjectInfo, row, ref rowId, ref addDateTime, ref addUserName, ref editDateTime, ref editUserName);
				table.AddElements(
					CreateRow(GetLabelFromMemory(strRowID), rowId),
					CreateRow(GetLabelFromMemory(strAdded), (addDateTime + " " + addUserName).Trim()),
					CreateRow(GetLabelFromMemory(strLastChanged), (editDateTime + " " + editUserName).Trim()));
			}

			HtmlElement html = new HtmlElement();
			HeadElement head = new HeadElement();
			TitleElement title = new TitleElement() { elementValue = ProjectWebPageTitleName };
			head.AddElements(new MetaElement() { ContentType = MetaContentType.charset }, title);
			BodyElement body = new BodyElement();
			body.AddElements(table);
			html.AddElements(head, body);

			StringBuilder output = new StringBuilder();
			new HtmlDocType().Render(output);
			html.Render(output, RenderMode.NormalWithValue);
			context.Response.ContentType = "text/html";
			context.Response.Write(output.ToString());
		}

		private static CDataObjectBase GetDataObject(string ObjectID, int PartTableNo) {
			if (PartTableNo != 0) {
				CPartCacheObject partCache = Application.GetPartCacheObject(ObjectID);
				if (partCache == null || partCache.part == null) return null;
				CPartTableInfo partTableInfo = partCache.part.PartInfo.Tables.GetByNo(PartTableNo);
				return partTableInfo == null ? null : partCache.part.Tables[partTableInfo.TableIndex];
			}
			CRecordListCacheObject recordListCache = Application.GetRecordListCacheObject(ObjectID);
			return recordListCache == null ? null : recordListCache.DataObject;
		}

		/// <summary>
		/// The callers send the key of the row (the grid's key field, the part table's active key
		/// value); a data object without a key field is searched by RowID.
		/// </summary>
		private static DataRowView FindRow(CDataObjectBase DataObject, object KeyValue) {
			if (DataObject == null || DataObject.Table == null) return null;
			CFieldInfo keyField = DataObject.ObjectInfo.KeyFieldInfo ?? CProjectInfoHelper.RowIDField;
			if (DataObject.Table.Columns[keyField.Name] == null) return null;
			DataView view = new DataView(DataObject.Table);
			view.RowFilter = keyField.Name + " = '" + KeyValue.ToString().Replace("'", "''") + "'";
			return view.Count > 0 ? view[0] : null;
		}

		private static TableRowElement CreateRow(string Caption, string Value) {
			TableCellElement captionCell = new TableCellElement();
			captionCell.AddElements(new LabelElement() { elementValue = Caption });
			TableCellElement valueCell = new TableCellElement();
			valueCell.AddElements(new LabelElement() { elementValue = HttpUtility.HtmlEncode(Value) });
			TableRowElement row = new TableRowElement();
			row.AddElements(captionCell, valueCell);
			return row;
		}
	}
}
