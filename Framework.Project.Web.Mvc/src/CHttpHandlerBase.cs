/*
 * Base types for HTTP handlers. They give static shortcuts to the current application, its
 * adapter, request, response and web helper, and a routine that registers a handler type in
 * web.config. A file-writing layer sends a byte buffer either as-is or after reading it as an
 * image to learn its content type. Handler subclasses set the file properties, then call WriteFile
 * with the response and the bytes.
 */
namespace Framework.Project.Web.Mvc {
	using System;
	using System.Configuration;
	using System.IO;
	using System.Web;
	using System.Web.Configuration;
	using Framework.Project.Adapter.Native;
	using Framework.Project.Info;

	#region CHttpHandlerBase
	public class CHttpHandlerBase : CPageBase {
		public const string ObjectIDParameterName = "ObjectID";
		public const string KeyValueParameterName = "KeyValue";
		public bool IsReusable {
			get { return true; }
		}
		public static CHttpApplication Application {
			get { return CHttpApplication.Current; }
		}
		public static CNativeProjectAdapter ProjectAdapter {
			get { return Application.ProjectAdapter; }
		}
		/// <summary>
		/// Request and Response come from the application, not from the context passed to a
		/// handler.
		/// </summary>
		public static HttpRequest Request {
			get { return Application.Request; }
		}
		public static HttpResponse Response {
			get { return Application.Response; }
		}
		public static CProjectWebHelper Helper {
			get { return CDefaultInstanceObject<CProjectWebHelper>.Default; }
		}
		#region Handler's configuration via the code
		/// <summary>
		/// Registers the type in two places: the classic system.web httpHandlers list and the raw
		/// system.webServer XML. Each place is skipped if it already mentions the type name. With
		/// IsSave true the configuration is saved and null is returned. With false the changed
		/// object is returned unsaved, so several calls can share one config and save once.
		/// </summary>
		public static Configuration InstallHandler(Type type, CVerbType verbType, string requestPath, Configuration config = null, bool IsSave = true) {
			// Indexed by the CVerbType value, so the enum's numbers must follow this order: 0 GET,
			// 1 PUT, 2 POST, 3 all three.
			string[] verbTypes = new string[] { "GET", "PUT", "POST", "GET, PUT, POST" };
			// Drops the module file's extension, so a type App.Handler in Site.dll gives
			// "App.Handler, Site".
			string typeName = type.FullName + ", " + Path.GetFileNameWithoutExtension(type.Module.Name);
			Configuration configuration = null;
			if(config == null) configuration = WebConfigurationManager.OpenWebConfiguration("~");
			else configuration = config;
			SystemWebSectionGroup webGroup = configuration.GetSectionGroup("system.web") as SystemWebSectionGroup;
			if(webGroup == null) {
				webGroup = new SystemWebSectionGroup();
				configuration.SectionGroups.Add("system.web", webGroup);
			}
			if(webGroup.Sections != null) {
				bool found = false;
				// The duplicate check uses the type name only; the same type with another path or
				// verb is not added again.
				foreach(HttpHandlerAction handler in webGroup.HttpHandlers.Handlers) {
					if(handler.Type == typeName) {
						found = true;
						break;
					}
				}
				if(!found) {
					HttpHandlerAction newHandler = new HttpHandlerAction(requestPath, typeName, verbTypes[(int)verbType]);
					webGroup.HttpHandlers.Handlers.Add(newHandler);
				}
			}
			ConfigurationSection section = configuration.GetSection("system.webServer");
			if(section != null) {
				// Missing raw XML is replaced by an empty section, so the insertion below has a
				// closing tag to find.
				string content = section.SectionInformation.GetRawXml() ?? "<system.webServer>\r\n</system.webServer>";
				// A plain substring search: any occurrence of the type name in the section counts
				// as present, not only one inside a handler entry.
				bool contains = content.IndexOf(typeName) != -1;
				if(!contains) {
					// Looks for the text "handlers" anywhere. If found, the entry goes just before
					// "</handlers>"; if not, a whole handlers element goes before
					// "</system.webServer>".
					int pos = content.IndexOf("handlers");
					bool found = pos != -1;
					string insertThird = "";
					int index = -1;
					if(!found) {
						index = content.IndexOf("</system.webServer>");
						insertThird = string.Format("<handlers> \r\n <add name=\"{0}\" type=\"{1}\" verb=\"{2}\" path=\"{3}\" /> \r\n </handlers>", type.Name, typeName, verbTypes[(int)verbType], requestPath);
					}
					else {
						index = content.IndexOf("</handlers>");
						insertThird = string.Format("\r\n <add name=\"{0}\" type=\"{1}\" verb=\"{2}\" path=\"{3}\" /> \r\n", type.Name, typeName, verbTypes[(int)verbType], requestPath);
					}
					string newContent = content.Insert(index, insertThird);
					section.SectionInformation.SetRawXml(newContent);
				}
			}
			if(IsSave) configuration.Save();
			return IsSave ? null : configuration;
		}
		#endregion
	}
	#endregion CHttpHandlerBase

	#region CFileHandlerBase
	/// <summary>
	/// Writes a file's bytes to the response under a download name and content type; subclasses set
	/// the properties below before calling WriteFile.
	/// </summary>
	public class CFileHandlerBase : CHttpHandlerBase {
		// No metadata gives a file field its type, so a non-image file goes out as arbitrary bytes.
		string _contentType = "application/octet-stream";
		protected virtual string ContentType {
			get { return _contentType; }
			set { _contentType = value; }
		}
		string _fileName = "";
		/// <summary>
		/// When empty, the download name becomes the key value, a dot and FileExtension. For
		/// example, key 42 with extension "pdf" gives "42.pdf"; with no key and no extension it is
		/// just ".".
		/// </summary>
		protected virtual string FileName {
			get { return _fileName; }
			set { _fileName = value; }
		}
		string _fileExtension = "";
		protected virtual string FileExtension {
			get { return _fileExtension; }
			set { _fileExtension = value; }
		}
		bool _isAttachment = true;
		protected virtual bool IsAttachment {
			get { return _isAttachment; }
			set { _isAttachment = value; }
		}
		bool _isImage = false;
		public virtual bool IsImage {
			get { return _isImage; }
			set { _isImage = value; }
		}
		protected void WriteFile(HttpResponse Response, byte[] Buffer, object KeyValue = null) {
			// Image mode loads the bytes into a bitmap only to detect the format for the content
			// type. The original buffer is what gets written, not a re-encoded image. Bytes that
			// are not a valid image make the Bitmap constructor throw.
			if(IsImage)
				using(MemoryStream memoryStream = new MemoryStream(Buffer))
				using(System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(memoryStream))
					WriteFile(Response, bitmap, Buffer, KeyValue);
			else {
				// ContentType is used only on this non-image path.
				Helper.PrepareResponseForFile(
					Response,
					ContentType,
					IsAttachment,
					!Framework.Utils.CUtils.IsNullOrEmptyString(FileName) ? FileName : KeyValue + "." + FileExtension);
				Response.OutputStream.Write(Buffer, 0, Buffer.Length);
			}
		}
		protected void WriteFile(HttpResponse Response, System.Drawing.Image Bitmap, byte[] Buffer, object KeyValue = null) {
			// The content type is derived from the image's format name through the helper, so
			// ContentType is ignored here.
			string format = Helper.GetNamedImageFormat(Bitmap);
			Helper.PrepareResponseForFile(
				Response,
				Helper.GetImageContentType(Bitmap, format),
				IsAttachment,
				!Framework.Utils.CUtils.IsNullOrEmptyString(FileName) ? FileName : KeyValue + "." + FileExtension);
			Response.OutputStream.Write(Buffer, 0, Buffer.Length);
		}
	}
	#endregion CFileHandlerBase
}
