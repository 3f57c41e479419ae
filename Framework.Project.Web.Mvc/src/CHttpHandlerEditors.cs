/*
 * Event arguments for choosing a field's editor, and a table-based control that wraps an upload
 * control in its own multipart form. Each upload control gets a numbered client ID per request,
 * and its client script uploads as soon as a file is picked. The server handler copies the file
 * into the session's uploaded-file list, keyed by file name. An earlier entry with the same name
 * is disposed and replaced.
 */
namespace Framework.Project.Web.Mvc {
	using System.IO;
	using System.Web;
	using DevExpress.Utils;
	using System.Collections.Generic;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using Framework.Project.Info;
	using Framework.Project.Adapter.Native;
	using System;
	using Framework.Project.Common;
	using Framework.Web;
	using DevExpress.Web.ASPxUploadControl;
	using DevExpress.Web.ASPxEditors;
	using DevExpress.Web.ASPxEditors.Internal;
	using DevExpress.Web.ASPxClasses.Internal;
	using DevExpress.Web.ASPxClasses;

	#region CCreateEditorContainerEditorEventArgs
	/// <summary>
	/// Carries a field and its editor's owner to handlers, which may set Editor; Editor starts as
	/// null.
	/// </summary>
	public class CCreateEditorContainerEditorEventArgs : EventArgs {
		protected CFieldInfo FFieldInfo = null;
		protected object FEditorOwner = null;
		protected EditPropertiesBase FEditor = null;
		public CCreateEditorContainerEditorEventArgs(CFieldInfo FieldInfo, object EditorOwner) {
			FFieldInfo = FieldInfo;
			FEditorOwner = EditorOwner;
		}
		public CFieldInfo FieldInfo { get { return FFieldInfo; } }
		public object EditorOwner { get { return FEditorOwner; } }
		public EditPropertiesBase Editor { get { return FEditor; } set { FEditor = value; } }
	}
	#endregion CCreateEditorContainerEditorEventArgs
	
	#region CUploadControlControl
	public class CUploadControlControl : TableBasedControl {
		protected static string clientName = "uploader";
		/// <summary>
		/// The first ID in each request. A counter kept per request gives IDs uploader100, uploader101, and so on.
		/// </summary>
		protected static int clientID = 100;
		private int _maxFileSizeMb = 20;
		/// <summary>
		/// Bytes per megabyte (1024 × 1024), so the default 20 MB limit becomes 20971520 bytes.
		/// </summary>
		private int MbConvertCoefficient = 1048576;
		protected string MaxFileSizeErrorText = "Uploaded file size exceeds the maximum allowed value !";
		protected string MaxSelectionErrorText = "Only allowed one file !";
		protected ASPxUploadControl FEditor = null;
		public CUploadControlControl(CUploadControl Editor) : base(Editor) {
			FEditor = new ASPxUploadControl();
			FEditor.Width = Unit.Percentage(100);
			// The static start value never changes; the counter in the request items does the
			// numbering, so the third control created in a request gets uploader102.
			object nextID = HttpContext.Current.Items[typeof(CUploadControlControl)];
			int id = nextID == null ? clientID : (int)nextID;
			FEditor.ID = clientName + (id).ToString();
			HttpContext.Current.Items[typeof(CUploadControlControl)] = id + 1;
			FEditor.UploadMode = UploadControlUploadMode.Standard;
			FEditor.AdvancedModeSettings.EnableMultiSelect = false;
			FEditor.ShowProgressPanel = true;
			// There is no upload button; the upload is started by the client TextChanged script
			// set in OnPreRender.
			FEditor.ShowUploadButton = false;
			FEditor.ShowAddRemoveButtons = false;
			FEditor.ShowClearFileSelectionButton = true;
			// The MaxFileSizeMb setter keeps this limit in step when it changes later.
			FEditor.ValidationSettings.MaxFileSize = MaxFileSizeMb * MbConvertCoefficient;
			FEditor.FileUploadComplete += new EventHandler<FileUploadCompleteEventArgs>(FileUploadComplete);
		}
		public CPageBase ActivePage { get { return (CPageBase)HttpContext.Current.CurrentHandler; } }
		public Framework.Project.Web.Mvc.CHttpApplication Application { get { return Framework.Project.Web.Mvc.CHttpApplication.Current; } }
		/// <summary>
		/// Runs the load and prerender steps directly. Without it, or the page lifecycle calling
		/// them, the enabled, visibility, attribute and client-script settings are never applied.
		/// </summary>
		public void Init() {
			this.OnLoad(EventArgs.Empty);
			this.OnPreRender(EventArgs.Empty);
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			// Copies state from the wrapping CUploadControl to the inner upload control;
			// attributes go onto this table control, not onto the inner one.
			this.Editor.Enabled = this.Edit.Enabled;
			this.Editor.ClientVisible = this.Edit.ClientVisible;
			foreach(string key in this.Edit.Attributes.Keys)
				this.Attributes[key] = this.Edit.Attributes[key];
		}
		protected override void OnPreRender(EventArgs e) {
			base.OnPreRender(e);
			// The scripts reach the control through its global window name, the ID set in the
			// constructor. Picking a file starts the upload, and the file name is saved before the
			// upload and written back afterwards so the input still shows it.
			Editor.ClientSideEvents.TextChanged = string.Format("function(s, e) {{window.{0}.Upload();}}", FEditor.ID);
			Editor.ClientSideEvents.FileUploadStart = string.Format("function(s, e) {{window.{0}.currentFileName = window.{1}.GetFileFakeInputElement(0).value; }}", FEditor.ID, FEditor.ID);
			Editor.ClientSideEvents.FileUploadComplete = string.Format("function(s, e) {{window.{0}.GetFileFakeInputElement(0).value = window.{1}.currentFileName; }}", FEditor.ID, FEditor.ID);
		}
		protected override void CreateCells(TableRow row) {
			base.CreateCells(row);
			// The base cells are discarded. The row holds one cell containing a form that posts
			// multipart data back to the current page URL, with the upload control inside it.
			row.Cells.Clear();
			TableCell cell = RenderUtils.CreateTableCell();
			HtmlGenericControl form = new HtmlGenericControl("form");
			form.Attributes["enctype"] = "multipart/form-data";
			form.Attributes["encoding"] = "multipart/form-data";
			form.Attributes["method"] = "post";
			form.Attributes["action"] = ActivePage.urlWithVirtualPath;
			form.Attributes["id"] = "form_" + FEditor.ID;
			form.Attributes["accept-charset"] = "UTF-8";
			cell.Controls.Add(form);
			form.Controls.Add(this.FEditor);
			row.Controls.Add(cell);
		}
		protected CUploadControl Edit { 
			get { return base.Edit as CUploadControl; } 
		}
		public ASPxUploadControl Editor {
			get { return FEditor; }
		}
		protected void FileUploadComplete(object sender, FileUploadCompleteEventArgs e) {
			// The uploaded stream is copied into a new memory stream, so the content outlives the
			// request.
			CUploadFileInfo info = new CUploadFileInfo();
			info.ContentLength = e.UploadedFile.ContentLength;
			info.ContentType = e.UploadedFile.ContentType;
			info.FileContent = new CCustomMemoryStream();
			info.FileName = e.UploadedFile.FileName;
			BinaryReader br = new BinaryReader(e.UploadedFile.FileContent);
			try {
				byte[] data = new byte[e.UploadedFile.FileContent.Length];
				data = br.ReadBytes((int)e.UploadedFile.FileContent.Length);
				info.FileContent.Write(data, 0, data.Length);
			}
			finally {
				br.Dispose();
			}
			string uploadedFile = e.UploadedFile.FileName;
			// For a repeated file name, the older entry's stream is disposed and the entry is
			// replaced, so the list holds one file per name.
			if(Application.SessionVariables.UploadedFileList.ContainsKey(uploadedFile)) {
				Application.SessionVariables.UploadedFileList[uploadedFile].FileContent.Dispose();
				Application.SessionVariables.UploadedFileList[uploadedFile] = null;
				Application.SessionVariables.UploadedFileList.Remove(uploadedFile);
				Application.SessionVariables.UploadedFileList.Add(e.UploadedFile.FileName, info);
			}
			else
				Application.SessionVariables.UploadedFileList.Add(e.UploadedFile.FileName, info);
			// The file name goes back to the client as callback data.
			e.CallbackData = e.UploadedFile.FileName;
		}
		System.IO.Stream FFileContent;
		public System.IO.Stream FileContent { get { return FFileContent; } set { FFileContent = value; } }
		string FFieldName;
		public string FieldName { get { return FFieldName; } set { FFieldName = value; } }
		/// <summary>
		/// Setting this also updates the inner control's byte limit; for example, 5 gives 5242880.
		/// </summary>
		public int MaxFileSizeMb {
			get { return _maxFileSizeMb; }
			set { 
				_maxFileSizeMb = value; 
				this.FEditor.ValidationSettings.MaxFileSize = value * MbConvertCoefficient; 
			} 
		}
		/// <summary>
		/// Client script template where {0} is the control's client ID; it restores the shown file
		/// name and clears the error cells.
		/// </summary>
		public static string FileUploadCompleteFormat = "window.{0}.GetFileFakeInputElement(0).value = window.{0}.currentFileName; " + 
			" window.{0}.ClearErrorMessageCells(); ";
	}
	#endregion CUploadControlControl
}
