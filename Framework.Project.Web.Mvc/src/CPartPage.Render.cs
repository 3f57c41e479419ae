/*
 * Builds a part (record) form page on the server and keeps its toolbar in step with the active
 * record. ContentPageRender runs the render pipeline in a fixed order: it creates the menu and its
 * sub items, sets each item's enabled state and icon, binds client click scripts, then adds
 * editors, table controls, buttons and layout to mainControl before turning it into HTML. Every
 * enable decision shown here comes from GetPartFormStandardCommandEnabled, fed with _table,
 * whether a row exists and whether the active row view is new. GetMenuItemsStateScript makes the
 * same decisions statically and returns jQuery script that updates the items in the browser.
 * ParseUrl turns the route segments into the record mode flags, project and part objects, key
 * value and read-only flag.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Framework.Project.Common;
using Framework.Project.Info;
using Framework.Project.Adapter.Native;
using Framework.Project.Web.Mvc.Html;
using Framework.Project.Web.Extension;
using System.Web.Mvc;
using Telerik.Web.Mvc.UI;

namespace Framework.Project.Web.Mvc {
	public partial class CPartPage : CDataEditorPage {

		#region Custom Scripts

		#region SetMenuItemsState
		/// <summary>
		/// Each menu item field may be null when the menu lacks that item, so each one is checked
		/// before use. Enabled and ImageUrl are always set together from one decision, so an item's
		/// icon never shows a state different from its enabled flag.
		/// </summary>
		public virtual void SetMenuItemsState() {
			// Both values are read once and passed to every command check below, so all items are
			// judged against the same snapshot of the table.
			bool rowExists = _table.RowExists;
			Boolean isNewActiveRowView = _table.IsNewActiveRowView();

			Boolean allowNew = false;
			Boolean allowDelete = false;
			Boolean allowCopy = false;
			Boolean allowMoveFirst = false;
			Boolean allowPrev = false;
			Boolean allowNext = false;
			Boolean allowMoveLast = false;
			Boolean allowViewMode = false;
			Boolean allowEditMode = false;
			Boolean allowRecordInfo = false;

			// A valid main table gets Save, SaveAndClose, SaveAndNew and Refresh; otherwise only
			// Check and CheckAndClose are set. Items of the branch not taken are left as they
			// were.
			if (_formInfo.PartTableInfo.IsValidMainTable) {
				Boolean allowSave = GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.Save, _table, rowExists, isNewActiveRowView);
				Boolean allowSaveAndClose = GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.SaveAndClose, _table, rowExists, isNewActiveRowView);
				Boolean allowSaveAndNew = GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.SaveAndNew, _table, rowExists, isNewActiveRowView);
				Boolean allowRefresh = GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.Refresh, _table, rowExists, isNewActiveRowView);

				if (miSave != null) {
					miSave.Enabled = allowSave;
					miSave.ImageUrl = allowSave ? GetResourceUrl("MenuBar_Save.png") : GetResourceUrl("MenuBar_Save_Disabled.png");
				}

				if (miSaveAndClose != null) {
					miSaveAndClose.Enabled = allowSaveAndClose;
					miSaveAndClose.ImageUrl = allowSaveAndClose ? GetResourceUrl("MenuBar_SaveAndClose.png") : GetResourceUrl("MenuBar_SaveAndClose_Disabled.png");
				}

				if (miSaveAndNew != null) {
					miSaveAndNew.Enabled = allowSaveAndNew;
					miSaveAndNew.ImageUrl = allowSaveAndNew ? GetResourceUrl("MenuBar_Save_New.png") : GetResourceUrl("MenuBar_Save_New_Disabled.png");
				}

				if (miRefresh != null) {
					miRefresh.Enabled = allowRefresh;
					miRefresh.ImageUrl = allowRefresh ? GetResourceUrl("MenuBar_Refresh.png") : GetResourceUrl("MenuBar_Refresh_Disabled.png");
				}
			}
			else {
				// Enabled is stored first and then read back to pick the icon, so the icon follows
				// whatever value the item keeps.
				if (miCheck != null) {
					miCheck.Enabled = GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.Check, _table, rowExists, isNewActiveRowView);
					miCheck.ImageUrl = miCheck.Enabled ? GetResourceUrl("MenuBar_Check.png") : GetResourceUrl("MenuBar_Check_Disabled.png");
				}

				if (miCheckAndClose != null) {
					miCheckAndClose.Enabled = GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.CheckAndClose, _table, rowExists, isNewActiveRowView);
					miCheckAndClose.ImageUrl = miCheckAndClose.Enabled ? GetResourceUrl("MenuBar_CheckAndClose.png") : GetResourceUrl("MenuBar_CheckAndClose_Disabled.png");
				}
			}

			// These commands are decided the same way whichever branch ran above.
			allowNew = GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.New, _table, rowExists, isNewActiveRowView);
			allowDelete = GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.Delete, _table, rowExists, isNewActiveRowView);
			allowCopy = GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.Copy, _table, rowExists, isNewActiveRowView);
			allowMoveFirst = GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.First, _table, rowExists, isNewActiveRowView);
			allowPrev = GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.MoveUp, _table, rowExists, isNewActiveRowView);
			allowNext = GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.MoveDown, _table, rowExists, isNewActiveRowView);
			allowMoveLast = GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.Last, _table, rowExists, isNewActiveRowView);
			allowViewMode = GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.ViewMode, _table, rowExists, isNewActiveRowView);
			allowEditMode = GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.EditMode, _table, rowExists, isNewActiveRowView);
			allowRecordInfo = GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.RecordInfo, _table, rowExists, isNewActiveRowView);

			if (miNew != null) {
				miNew.Enabled = allowNew;
				miNew.ImageUrl = allowNew ? GetResourceUrl("MenuBar_New.png") : GetResourceUrl("MenuBar_New_Disabled.png");
			}

			if (miDelete != null) {
				miDelete.Enabled = allowDelete;
				miDelete.ImageUrl = allowDelete ? GetResourceUrl("MenuBar_Delete.png") : GetResourceUrl("MenuBar_Delete_Disabled.png");
			}

			if (miCopy != null) {
				miCopy.Enabled = allowCopy;
				miCopy.ImageUrl = allowCopy ? GetResourceUrl("MenuBar_Copy.png") : GetResourceUrl("MenuBar_Copy_Disabled.png");
			}

			if (miMoveFirst != null) {
				miMoveFirst.Enabled = allowMoveFirst;
				miMoveFirst.ImageUrl = allowMoveFirst ? GetResourceUrl("MoveFirst.png") : GetResourceUrl("MoveFirst_Disabled.png");
			}

			if (miPrevious != null) {
				miPrevious.Enabled = allowPrev;
				miPrevious.ImageUrl = allowPrev ? GetResourceUrl("MenuBar_Prev.png") : GetResourceUrl("MenuBar_Prev_Disabled.png");
			}

			if (miNext != null) {
				miNext.Enabled = allowNext;
				miNext.ImageUrl = allowNext ? GetResourceUrl("MenuBar_Next.png") : GetResourceUrl("MenuBar_Next_Disabled.png");
			}

			if (miMoveLast != null) {
				miMoveLast.Enabled = allowMoveLast;
				miMoveLast.ImageUrl = allowMoveLast ? GetResourceUrl("MenuBar_Last.png") : GetResourceUrl("MoveLast_Disabled.png");
			}

			if (miViewMode != null) {
				miViewMode.Enabled = allowViewMode;
				miViewMode.ImageUrl = allowViewMode ? GetResourceUrl("MenuBar_View.png") : GetResourceUrl("MenuBar_View_Disabled.png");
			}

			if (miEditMode != null) {
				miEditMode.Enabled = allowEditMode;
				miEditMode.ImageUrl = allowEditMode ? GetResourceUrl("MenuBar_Edit.png") : GetResourceUrl("MenuBar_Edit_Disabled.png");
			}

			if (miRecordInfo != null) {
				miRecordInfo.Enabled = allowRecordInfo;
				miRecordInfo.ImageUrl = allowRecordInfo ? GetResourceUrl("RecordInfo.png") : GetResourceUrl("RecordInfo_Disabled.png");
			}
		}

		/// <summary>
		/// Static counterpart of SetMenuItemsState that produces client script instead of changing
		/// server controls. Each item becomes its own guarded statement, so items missing from the
		/// page are skipped in the browser. When the main table is not valid, no script is built
		/// and an empty string is returned, so Check items are never updated here. The page element
		/// ids used for view and edit mode are miView and miEdit.
		/// </summary>
		public static string GetMenuItemsStateScript(CPartFormInfo formInfo, CServerPartTable table) {
			string result = "";

			List<string> arr = new List<string>();
			// Computed once, while table.RowExists is read again for each command check.
			Boolean isNewActiveRowView = table.IsNewActiveRowView();

			if (formInfo.PartTableInfo.IsValidMainTable) {
				Boolean allowSave = CPartPage.GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.Save, table, table.RowExists, isNewActiveRowView);
				Boolean allowSaveAndClose = CPartPage.GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.SaveAndClose, table, table.RowExists, isNewActiveRowView);
				Boolean allowSaveAndNew = CPartPage.GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.SaveAndNew, table, table.RowExists, isNewActiveRowView);
				Boolean allowNew = CPartPage.GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.New, table, table.RowExists, isNewActiveRowView);
				Boolean allowRefresh = CPartPage.GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.Refresh, table, table.RowExists, isNewActiveRowView);
				Boolean allowDelete = CPartPage.GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.Delete, table, table.RowExists, isNewActiveRowView);
				Boolean allowCopy = CPartPage.GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.Copy, table, table.RowExists, isNewActiveRowView);
				Boolean allowMoveFirst = CPartPage.GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.First, table, table.RowExists, isNewActiveRowView);
				Boolean allowPrev = CPartPage.GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.MoveUp, table, table.RowExists, isNewActiveRowView);
				Boolean allowNext = CPartPage.GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.MoveDown, table, table.RowExists, isNewActiveRowView);
				Boolean allowMoveLast = CPartPage.GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.Last, table, table.RowExists, isNewActiveRowView);
				Boolean allowViewMode = CPartPage.GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.ViewMode, table, table.RowExists, isNewActiveRowView);
				Boolean allowEditMode = CPartPage.GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.EditMode, table, table.RowExists, isNewActiveRowView);
				Boolean allowRecordInfo = CPartPage.GetPartFormStandardCommandEnabled(CPartFormStandardCommandType.RecordInfo, table, table.RowExists, isNewActiveRowView);

				// Example output for an enabled Save item: " if ($('#miSave').get(0) != null) { "
				// followed by the EnableMenuScript result for the normal icon and " }"; a disabled
				// item gets DisableMenuScript with the _Disabled icon.
				string miSaveState = " if ($('#miSave').get(0) != null) { " + (allowSave ? CDataPage.EnableMenuScript(MenuMainAttributeValue, "miSave", CDataPage.GetResourceUrl("MenuBar_Save.png")) : CDataPage.DisableMenuScript(MenuMainAttributeValue, "miSave", CDataPage.GetResourceUrl("MenuBar_Save_Disabled.png"))) + " }";
				arr.Add(miSaveState);

				string miSaveAndCloseState = " if ($('#miSaveAndClose').get(0) != null) { " + (allowSaveAndClose ? CDataPage.EnableMenuScript(MenuMainAttributeValue, "miSaveAndClose", CDataPage.GetResourceUrl("MenuBar_SaveAndClose.png")) : CDataPage.DisableMenuScript(MenuMainAttributeValue, "miSaveAndClose", CDataPage.GetResourceUrl("MenuBar_SaveAndClose_Disabled.png"))) + " }";
				arr.Add(miSaveAndCloseState);

				string miSaveAndNewState = " if ($('#miSaveAndNew').get(0) != null) { " + (allowSaveAndNew ? CDataPage.EnableMenuScript(MenuMainAttributeValue, "miSaveAndNew", CDataPage.GetResourceUrl("MenuBar_Save_New.png")) : CDataPage.DisableMenuScript(MenuMainAttributeValue, "miSaveAndNew", CDataPage.GetResourceUrl("MenuBar_Save_New_Disabled.png"))) + " }";
				arr.Add(miSaveAndNewState);

				string miNewState = " if ($('#miNew').get(0) != null) { " + (allowNew ? CDataPage.EnableMenuScript(MenuMainAttributeValue, "miNew", CDataPage.GetResourceUrl("MenuBar_New.png")) : CDataPage.DisableMenuScript(MenuMainAttributeValue, "miNew", CDataPage.GetResourceUrl("MenuBar_New_Disabled.png"))) + " }";
				arr.Add(miNewState);

				string miRefreshState = " if ($('#miRefresh').get(0) != null) { " + (allowRefresh ? CDataPage.EnableMenuScript(MenuMainAttributeValue, "miRefresh", CDataPage.GetResourceUrl("MenuBar_Refresh.png")) : CDataPage.DisableMenuScript(MenuMainAttributeValue, "miRefresh", CDataPage.GetResourceUrl("MenuBar_Refresh_Disabled.png"))) + " }";
				arr.Add(miRefreshState);

				string miDeleteState = " if ($('#miDelete').get(0) != null) { " + (allowDelete ? CDataPage.EnableMenuScript(MenuMainAttributeValue, "miDelete", CDataPage.GetResourceUrl("MenuBar_Delete.png")) : CDataPage.DisableMenuScript(MenuMainAttributeValue, "miDelete", CDataPage.GetResourceUrl("MenuBar_Delete_Disabled.png"))) + " }";
				arr.Add(miDeleteState);

				string miCopyState = " if ($('#miCopy').get(0) != null) { " + (allowCopy ? CDataPage.EnableMenuScript(MenuMainAttributeValue, "miCopy", CDataPage.GetResourceUrl("MenuBar_Copy.png")) : CDataPage.DisableMenuScript(MenuMainAttributeValue, "miCopy", CDataPage.GetResourceUrl("MenuBar_Copy_Disabled.png"))) + " }";
				arr.Add(miCopyState);

				string miEditModeState = " if ($('#miEdit').get(0) != null) { " + (allowEditMode ? CDataPage.EnableMenuScript(MenuMainAttributeValue, "miEdit", CDataPage.GetResourceUrl("MenuBar_Edit.png")) : CDataPage.DisableMenuScript(MenuMainAttributeValue, "miEdit", CDataPage.GetResourceUrl("MenuBar_Edit_Disabled.png"))) + " }";
				arr.Add(miEditModeState);

				string miViewModeState = " if ($('#miView').get(0) != null) { " + (allowViewMode ? CDataPage.EnableMenuScript(MenuMainAttributeValue, "miView", CDataPage.GetResourceUrl("MenuBar_View.png")) : CDataPage.DisableMenuScript(MenuMainAttributeValue, "miView", CDataPage.GetResourceUrl("MenuBar_View_Disabled.png"))) + " }";
				arr.Add(miViewModeState);

				string miMoveFirstState = " if ($('#miMoveFirst').get(0) != null) { " + (allowMoveFirst ? CDataPage.EnableMenuScript(MenuMainAttributeValue, "miMoveFirst", CDataPage.GetResourceUrl("MoveFirst.png")) : CDataPage.DisableMenuScript(MenuMainAttributeValue, "miMoveFirst", CDataPage.GetResourceUrl("MoveFirst_Disabled.png"))) + " }";
				arr.Add(miMoveFirstState);

				string miPreviousState = " if ($('#miPrevious').get(0) != null) { " + (allowPrev ? CDataPage.EnableMenuScript(MenuMainAttributeValue, "miPrevious", CDataPage.GetResourceUrl("MovePrevious.png")) : CDataPage.DisableMenuScript(MenuMainAttributeValue, "miPrevious", CDataPage.GetResourceUrl("MovePrevious_Disabled.png"))) + " }";
				arr.Add(miPreviousState);

				string miNextState = " if ($('#miNext').get(0) != null) { " + (allowNext ? CDataPage.EnableMenuScript(MenuMainAttributeValue, "miNext", CDataPage.GetResourceUrl("MoveNext.png")) : CDataPage.DisableMenuScript(MenuMainAttributeValue, "miNext", CDataPage.GetResourceUrl("MoveNext_Disabled.png"))) + " }";
				arr.Add(miNextState);

				string miMoveLastState = " if ($('#miMoveLast').get(0) != null) { " + (allowMoveLast ? CDataPage.EnableMenuScript(MenuMainAttributeValue, "miMoveLast", CDataPage.GetResourceUrl("MoveLast.png")) : CDataPage.DisableMenuScript(MenuMainAttributeValue, "miMoveLast", CDataPage.GetResourceUrl("MoveLast_Disabled.png"))) + " }";
				arr.Add(miMoveLastState);

				string miRecordInfoState = " if ($('#miRecordInfo').get(0) != null) { " + (allowRecordInfo ? CDataPage.EnableMenuScript(MenuMainAttributeValue, "miRecordInfo", CDataPage.GetResourceUrl("RecordInfo.png")) : CDataPage.DisableMenuScript(MenuMainAttributeValue, "miRecordInfo", CDataPage.GetResourceUrl("RecordInfo_Disabled.png"))) + " }";
				arr.Add(miRecordInfoState);

				// The statements are combined through ToCustomString with ';' as the argument, and
				// a final ';' closes the last statement.
				result = arr.ToCustomString(';') + ";";
				arr.Clear();
				arr = null;
			}

			// Empty when the main table is not valid.
			return result;
		}
		#endregion SetMenuItemsState

		#region SetMenuClientScript
		/// <summary>
		/// Only items that exist get an onclick. New, Copy and Refresh pass their action as a
		/// string to PartModifiedControl, and Delete passes it to ControlDelete, so these wrappers
		/// decide whether the action runs. The three save items run only when ASPxClientEdit is not
		/// loaded or the "EVG" validation group passes.
		/// </summary>
		public virtual void SetMenuClientScript() {
			if (miRecordInfo != null) {
				(miRecordInfo.HtmlAttributes)["onclick"] = string.Format(" PageMethods.ShowRecordInfoPage(PageMethods.objectID, {0}, {1}); ",
					_formInfo.PartTableInfo.No,
					_part.Tables[_formInfo.PartTableInfo].ActiveKeyValue != null ? Helper.CorrectEvaluationScript(_part.Tables[_formInfo.PartTableInfo].ActiveKeyValue.ToString()) : "0");
			}

			// The close script is escaped with CorrectEvaluationScript because it sits inside a
			// single-quoted JavaScript string. It runs only when the page is inside a frame, that
			// is when top differs from window.
			string closeModalWindowClientScript = " if ( top != window) { PartModifiedControl('" + Helper.CorrectEvaluationScript(CDataPage.CloseModalWindow(objectID)) + "'); }";

			if (miNew != null) (miNew.HtmlAttributes)["onclick"] = " PartModifiedControl('PageMethods.showLoadingPane(); PageMethods.NewRecord(PageMethods.objectID); '); ";
			// The doubled braces in the format string become literal braces, giving: if (typeof
			// ASPxClientEdit == 'undefined' || ASPxClientEdit.ValidateGroup('EVG'))
			// {PageMethods.showLoadingPane(); PageMethods.SaveRecord(PageMethods.objectID); }
			if (miSave != null) (miSave.HtmlAttributes)["onclick"] = string.Format("if (typeof ASPxClientEdit == 'undefined' || ASPxClientEdit.ValidateGroup('{0}')) {{{1}}}", "EVG", "PageMethods.showLoadingPane(); PageMethods.SaveRecord(PageMethods.objectID); ");
			if (miSaveAndClose != null) (miSaveAndClose.HtmlAttributes)["onclick"] = string.Format("if (typeof ASPxClientEdit == 'undefined' || ASPxClientEdit.ValidateGroup('{0}')) {{{1}}}", "EVG", "PageMethods.showLoadingPane(); PageMethods.SaveRecordAndCloseForm(PageMethods.objectID); ");
			if (miSaveAndNew != null) (miSaveAndNew.HtmlAttributes)["onclick"] = string.Format("if (typeof ASPxClientEdit == 'undefined' || ASPxClientEdit.ValidateGroup('{0}')) {{{1}}}", "EVG", "PageMethods.showLoadingPane(); PageMethods.SaveRecordAndNewRecord(PageMethods.objectID); ");
			if (miDelete != null) (miDelete.HtmlAttributes)["onclick"] = " ControlDelete('PageMethods.showLoadingPane(); PageMethods.DeleteRecord(PageMethods.objectID); '); ";
			if (miCopy != null) (miCopy.HtmlAttributes)["onclick"] = " PartModifiedControl('PageMethods.showLoadingPane(); PageMethods.CopyRecord(PageMethods.objectID); '); ";
			if (miRefresh != null) (miRefresh.HtmlAttributes)["onclick"] = " PartModifiedControl('PageMethods.showLoadingPane(); PageMethods.RefreshRecord(PageMethods.objectID); '); ";
			if (miClose != null) (miClose.HtmlAttributes)["onclick"] = closeModalWindowClientScript;
		}
		#endregion SetMenuClientScript

		#region ContentPageRender
		/// <summary>
		/// The steps build on each other: menu items must exist before their state and scripts are
		/// set, and controls must be in mainControl before it is turned into HTML.
		/// </summary>
		public virtual void ContentPageRender(object sender, EventArgs e, BaseElementWithAttribute baseElement) {
			HttpRequest request = HttpContext.Current.Request;
			//start clear cache of javascript and css files where not using AJAX
			if (!request.IsAjaxRequest()) {
				CExtensionsFactoryExtension.ClearScriptAll(); CExtensionsFactoryExtension.ClearCssAll();
			}
			AddModifiedInfoToPage(baseElement);
			CreateTORDAZAWindow();
			CreateMenuComponent();

			CreateMenusAndToolbarSubItems();

			//The SetMenuItemsState must be called after createmenusandtoolbarsubitems since in this step the //specific events are bound to the my subitem like onclick,....
			SetMenuItemsState();
			// Runs on the same menu items as SetMenuItemsState, so it also depends on them having
			// been created above.
			SetMenuClientScript();

			// Editors are built only when the form asks for them; table controls and buttons are
			// built whenever form info exists.
			if (_formInfo != null) {
				if (_formInfo.CreateEditors) CreateEditors(_formInfo.PartTableInfo.ControlInfo, "");
				CreateTableControls();
				CreateButtons();
			}
			if (_formInfo != null) {
				// Layout is assigned even when CreateLayout returns null, but only a non-null
				// layout is added to mainControl.
				Layout = CreateLayout(_formInfo.LayoutControlInfo);
				if (Layout != null) mainControl.ChildrenList.Add(Layout);
			}

			// Required scripts are registered before the HTML is generated below.
			RegisterRequiredScriptForPartPage(baseElement);

			string html = "";
			// During a DevExpress callback html stays empty and ConvertHtmlStringToFrameworkObject
			// receives an empty string.
			if (!_dxCallback) html = mainControl.ToHtmlStringWithInitScript(null);
			ConvertHtmlStringToFrameworkObject(html, baseElement, true);
		}
		#endregion

		#endregion Custom Scripts


		/// <summary>
		/// Segments are read by position: 0 object type, 1 mode, 2 project number, 3 part number, 4
		/// key value, 5 edit flag. Example: [type, "Edit", "12", "3", "45", "0"] gives project 12,
		/// part 3, key "45", and since Convert.ToBoolean(0) is false, _readOnly becomes true.
		/// </summary>
		protected virtual void ParseUrl() {
			// Empty entries are dropped, so leading, trailing or doubled slashes do not shift the
			// segment positions.
			string[] urlParts = urlWithOutVirtualPath.Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

			// Enum.Parse is case-sensitive and throws ArgumentException when the segment is not a
			// member name, and a URL with too few segments throws IndexOutOfRangeException.
			CArrivalTreeItemObjectType arrivalObjectType = (CArrivalTreeItemObjectType)Enum.Parse(typeof(CArrivalTreeItemObjectType), urlParts[0]);
			_listObjectType = CProjectInfoHelper.GetProjectObjectType(arrivalObjectType);

			//New/Edit/Copy
			if (urlParts[1] == "New") { _newRecord = true; _recordOpenType = CPartPageRecordProcessType.New; }
			else if (urlParts[1] == "Edit") { _editRecord = true; _recordOpenType = CPartPageRecordProcessType.Edit; }
			else if (urlParts[1] == "Copy") { _copyRecord = true; _recordOpenType = CPartPageRecordProcessType.Copy; }

			// Convert.ToInt32 throws FormatException when the segment is not numeric.
			_projectNo = Convert.ToInt32(urlParts[2]);
			_projectInfo = CPageBase.ProjectAdapter.Projects.GetByNo(_projectNo);
			// When the project is not found, the not-found handler is set, and parsing then
			// stops.
			if (_projectInfo == null) { SetPageNotFoundPageHandler(); return; }

			// Unlike the project case, a missing part does not stop parsing, so the key and
			// read-only flag are still read.
			_partObjectNo = Convert.ToInt32(urlParts[3]);
			_partObjectInfo = _projectInfo.Parts.GetByNo(_partObjectNo);
			if (_partObjectInfo == null) SetPageNotFoundPageHandler();

			// New URLs need only four segments, Copy reads the key at index 4, and Edit also needs
			// the flag at index 5. A mode other than New, Edit or Copy leaves all three flags
			// false, so the key is still read.
			if (!_newRecord) {
				_keyValue = urlParts[4];
				if (_editRecord) {
					// Any nonzero integer makes the record editable; 0 makes it read-only.
					_readOnly = !Convert.ToBoolean(Convert.ToInt32(urlParts[5]));
				}
			}
		}

		/// <summary>
		/// Returns a new DivComponent on every call, bound to the current view context, and nothing
		/// is cached.
		/// </summary>
		public CViewComponentBaseContainer CreateMainControl() {
			return new DivComponent(this.HtmlVirtualHelper.ViewContext, new ClientSideObjectWriterFactory());
		}
	}
}
