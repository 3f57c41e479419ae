/*
 * Lets a user upload an image and stores its bytes in one field of one record of a cached part's
 * table, shrinking the image first when size limits are given. GetUrl puts the part, table, field,
 * key, limits and scripts into a query string, encrypting the limits and scripts, and
 * GetShowFormScript opens that URL in a modal window. ContentInitialize reads the same parameters
 * back to set Part, Table, FieldInfo and the current record. ucFile_FileUploadComplete then
 * depends on that state to write the bytes into Table.ActiveRowView.
 */
using System;
using System.Web.UI;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxUploadControl;
using Framework.Globalization;
using Framework.Project.Adapter.Native;
using Framework.Project.Common;
using Framework.Project.Info;
using Framework.Project.Web.Mvc.Html;
using Framework.Web;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

namespace Framework.Project.Web.Mvc {
	public class CUploadPartImagePage : CUploadFilePage {
		#region Fields
		public ASPxLabel lblMaxImageSize = null;
		public CServerPart Part = null;
		public CServerPartTable Table = null;
		public CFieldInfo FieldInfo = null;
		public object KeyValue = null;
		/// <summary>
		/// Zero means the limit is not set, so ContentInitialize takes it from the request; the
		/// image is resized only when both limits are above zero.
		/// </summary>
		public int MaxImageWidth = 0;
		public int MaxImageHeight = 0;
		#endregion
		public CUploadPartImagePage() {
		}
		/// <summary>
		/// MaxImageWidth and MaxImageHeight are put into the query string encrypted, as MaxFileSize
		/// is.
		/// </summary>
		public static string GetUrl(string ObjectID, int PartTableNo, int FieldNo, object KeyValue, string AllowedFileExtensions, int MaxFileSize,
			int MaxImageWidth, int MaxImageHeight, string OnUploadCompleteScript, string OnUnloadScript) {
			// Names and values are matched by position, and ContentInitialize reads each one back
			// under the same name; the table number is passed under IsPartTableParameterName.
			return CWebHelper.GetUrlWithQueryString(CPageBase.Application.PartUploadImagePageUrlName,
				new string[] { ObjectIDParameterName, IsPartTableParameterName, "FieldNo", KeyValueParameterName, AllowedFileExtensionsParameterName, MaxFileSizeParameterName, "MaxImageWidth", "MaxImageHeight", "OnUploadCompleteScript", OnUnloadScriptParameterName }, 
				new object[] { ObjectID, PartTableNo, FieldNo, KeyValue, CPageBase.Helper.UrlEncrypt(AllowedFileExtensions), CPageBase.Helper.UrlEncryptInteger(MaxFileSize), CPageBase.Helper.UrlEncryptInteger(MaxImageWidth), CPageBase.Helper.UrlEncryptInteger(MaxImageHeight), CPageBase.Helper.UrlEncrypt(OnUploadCompleteScript), CPageBase.Helper.UrlEncrypt(OnUnloadScript) } );
		}
		public static string GetShowFormScript(string ObjectID, int PartTableNo, int FieldNo, object KeyValue, string AllowedFileExtensions, int MaxFileSize,
			int MaxImageWidth, int MaxImageHeight, string OnUploadCompleteScript, string OnUnloadScript) {
			// The modal window is FormWidth wide and 200 high.
			return CDataPage.OpenModalWindow(GetUrl(ObjectID, PartTableNo, FieldNo, KeyValue, AllowedFileExtensions, MaxFileSize, MaxImageWidth, MaxImageHeight, OnUploadCompleteScript, OnUnloadScript), FormWidth, 200);
		}
		protected override void ContentInitialize(object sender, EventArgs e, BaseElementWithAttribute baseElement) {
			CPartCacheObject partCacheObject = CPageBase.Application.GetPartCacheObject(CPageBase.Application.GetParameter<string>(ObjectIDParameterName));
			if(partCacheObject == null)
				SetPageNotFoundPageHandler();
			Part = partCacheObject.part;
			// The table number in the request picks the table info, whose TableIndex then selects
			// the matching entry in Part.Tables.
			CPartTableInfo tableInfo = partCacheObject.part.PartInfo.Tables.GetByNo( CPageBase.Application.GetParameter<int>(IsPartTableParameterName));
			if(tableInfo == null)
				SetPageNotFoundPageHandler();
			Table = Part.Tables[tableInfo.TableIndex];
			FieldInfo = tableInfo.GetByNo(CPageBase.Application.GetParameter<int>("FieldNo"));
			if(FieldInfo == null)
				SetPageNotFoundPageHandler();
			// Locating the record here makes it the active row that the upload handler later
			// writes into.
			if(!Table.LocateRecordByCorrectedKeyValue(CPageBase.Application.GetParameter<object>(KeyValueParameterName)))
				SetPageNotFoundPageHandler();
			// Limits set on the page before initialization win over the request parameters.
			if(MaxImageWidth == 0)
				MaxImageWidth = CPageBase.Helper.DecryptInteger(CPageBase.Application.GetParameter<string>("MaxImageWidth"));
			if(MaxImageHeight == 0)
				MaxImageHeight = CPageBase.Helper.DecryptInteger(CPageBase.Application.GetParameter<string>("MaxImageHeight"));
			// The decrypted script is kept so that GetFileUploadCompleteScript can put it in front
			// of the base script.
			FileUploadCompleteScript = CPageBase.Helper.Decrypt(CPageBase.Application.GetParameter<string>("OnUploadCompleteScript"));
			base.ContentInitialize(sender, e, baseElement);
		}
		protected override void ContentPageRender(object sender, EventArgs e, BaseElementWithAttribute baseElement) {
			base.ContentPageRender(sender, e, baseElement);
		}
		protected override void ucFile_FileUploadComplete(object sender, FileUploadCompleteEventArgs e) {
			base.ucFile_FileUploadComplete(sender, e);
			// Only the first uploaded file is used.
			byte[] DataBytes = (ucFile.DxControl as ASPxUploadControl).UploadedFiles[0].FileBytes;
			if(MaxImageWidth > 0 && MaxImageHeight > 0) {
				try {
					using( MemoryStream ms = new MemoryStream(DataBytes) ) {
						using( Bitmap bitmap = new Bitmap(ms) ) {
							if(bitmap.Width > MaxImageWidth || bitmap.Height > MaxImageHeight) {
								double mWidth = (double)MaxImageWidth / (double)bitmap.Width;
								double mHeight = (double)MaxImageHeight / (double)bitmap.Height;
								// The smaller ratio is used so that both sides fit and the aspect
								// ratio is kept. For example, a 1600x800 image with limits of
								// 800x600 gives 0.5 and 0.75, so the rate is 0.5 and the result is
								// 800x400.
								double newRate = mWidth > mHeight ? mHeight : mWidth;
								// The int casts truncate, so a result dimension can be one pixel
								// below the exact scaled value.
								using( Bitmap newBitmap = new Bitmap((int)(bitmap.Width * newRate), (int)(bitmap.Height * newRate)) ) {
									using( Graphics newGraphic = Graphics.FromImage(newBitmap) ) {
										newGraphic.DrawImage(bitmap, 0, 0, newBitmap.Width, newBitmap.Height);
										using( MemoryStream newMs = new MemoryStream() ) {
											// A resized image is always saved as JPEG, whatever
											// its input format; an image already within the limits
											// keeps its original bytes.
											newBitmap.Save(newMs, ImageFormat.Jpeg);
											DataBytes = newMs.ToArray();
										}
									}
								}
							}
						}
					}
				} catch(Exception ex) {
					// If the bytes cannot be read as an image, the handler returns before writing
					// the field, so CallbackData is never set to "true".
					CPageBase.Log(ex.Message);
					return;
				}
			}
			Table.Part.StartTraceModifiedFields();
			Table.ActiveRowView[FieldInfo.Name] = DataBytes;
			// "true" tells the client callback that the field was updated.
			e.CallbackData = "true";
		}
		public override String GetFileUploadCompleteScript() {
			// This page's script comes before the base page's script.
			return FileUploadCompleteScript + base.GetFileUploadCompleteScript();
		}
		public override String GetOnUnloadScript() {
			return base.GetOnUnloadScript();
		}
	}
}
