/*
 * An image editor that swaps its client SetValue so an empty value shows a placeholder image. When
 * editable, it also attaches a popup menu with Upload and Clear items to the image and opens it on
 * click. The upload and clear actions themselves are script strings that the owner sets through
 * UploadScript and ClearScript.
 */
namespace Framework.Project.Web.Mvc {
	using System;
	using DevExpress.Web.ASPxEditors;
	using DevExpress.Web.ASPxMenu;
	using System.Web;
	using DevExpress.Web.ASPxClasses;
	using System.Web.UI;
	using Framework.Project.Info;

	#region CImageEditor
	public class CImageEditor : ASPxImage {
		protected override EditPropertiesBase CreateProperties() {
			return new CImageEditorProperties(this);
		}
		protected ASPxPopupMenu FPopupMenu = null;
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			// The menu is built only when the editor is enabled on both server and client and is
			// not read-only; otherwise PopupMenu stays null.
			if(Enabled && ClientEnabled && !ReadOnly) {
				FPopupMenu = new ASPxPopupMenu();
				FPopupMenu.PopupElementID = ClientID;
				FPopupMenu.Enabled = this.ClientEnabled;
				// Item captions come from the label store only when multi-language is on.
				string upLoadTitle = CProjectWebHelper.IsMultiLanguageEnabled ? CProjectWebHelper.CurrentHandler.GetLabelFromMemory("Upload") : "Upload";
				MenuItem uploadItem = FPopupMenu.Items.Add(upLoadTitle, "miUpload", CDataPage.GetResourceUrl("Upload.png"));
				string clearTitle = CProjectWebHelper.IsMultiLanguageEnabled ? CProjectWebHelper.CurrentHandler.GetLabelFromMemory("Clear") : "Clear";
				MenuItem clearItem = FPopupMenu.Items.Add(clearTitle, "miClear", CDataPage.GetResourceUrl("Clear.png"));
				// The Upload item runs UploadScript as given. The Clear item sets the image to the
				// empty-image URL, then runs ClearScript. Both scripts are pasted in as raw script
				// text.
				FPopupMenu.ClientSideEvents.ItemClick = "function(s, e) {" +
					"if (e.item.name == '" + uploadItem.Name +  "') " + UploadScript +
					string.Format("if (e.item.name == '{0}') {{ {{window.{1}.SetValue('{2}');{3}}} }}",
						clearItem.Name, ClientID, EmptyImage.Url, ClearScript) +
					"}";
				this.Controls.Add(FPopupMenu);
				// Clicking the image calls the menu's DoItemClick with '0' when the value is empty
				// and '2' otherwise.
				this.ClientSideEvents.Click = "function(s, e){" + ("window." + FPopupMenu.ClientID + ".DoItemClick(window." + ClientID + ".GetValue() == '' ? '0' : '2');}");
			}
		}
		/// <summary>
		/// With an empty-image URL set, the client SetValue is wrapped. The original is kept as
		/// _SetValue_, and null or empty values are replaced by the absolute placeholder URL before
		/// it is called, so clearing shows the placeholder instead of nothing.
		/// </summary>
		protected override string GetStartupScript() {
			string script;
			if(!string.IsNullOrEmpty(EmptyImageUrl)) {
				script =
@"window."+ClientID+"._SetValue_ = window."+ClientID+".SetValue;"+
"window."+ClientID+".SetValue = function(value){\r\n"+
"\tif (value == null || value == '')\r\n"+
"\t\tvalue = '" + System.Web.VirtualPathUtility.ToAbsolute(CDefaultInstanceObject<CProjectWebHelper>.Default.AddRootPrefix(EmptyImageUrl)) + "';\r\n"+
"\twindow."+ClientID+"._SetValue_(value);\r\n"+
"};";
				return base.GetStartupScript() + script;
			}
			return base.GetStartupScript();
		}
		protected internal ImageEditProperties Properties {
			get { return base.Properties as ImageEditProperties; }
		}
		public string EmptyImageUrl {
			get { return EmptyImage.Url; }
			set { EmptyImage.Url = value; }
		}
		public ASPxPopupMenu PopupMenu { get { return FPopupMenu; } }
		protected string uploadScript;
		public string UploadScript { get { return uploadScript; } set { uploadScript = value; } }
		protected string clearScript;
		public string ClearScript { get { return clearScript; } set { clearScript = value; } }
		protected string allowedFileExtensions;
		public string AllowedFileExtensions { get { return allowedFileExtensions; } set { allowedFileExtensions = value; } }
		protected int maxFileSize;
		public int MaxFileSize { get { return maxFileSize; } set { maxFileSize = value; } }
		protected int maxImageWidth;
		public int MaxImageWidth { get { return maxImageWidth; } set { maxImageWidth = value; } }
		protected int maxImageHeight;
		public int MaxImageHeight { get { return maxImageHeight; } set { maxImageHeight = value; } }
	}
	#endregion
}
