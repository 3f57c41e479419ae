/*
 * Serves static framework files from the application's own folders when a request path ends with a
 * framework prefix. A BeginRequest handler sends each matching request to one of two writers and
 * gives other requests no-cache headers. One writer streams a file from the temp folder as a
 * download. The other reads the file named by the "file" query value from the resource folder, may
 * minify CSS or JavaScript, sets long-lived public cache headers, writes the bytes and ends the
 * response. Requests whose file name carries the Telerik marker get a bundle built from several
 * source files instead. Every member reads the request through CHttpApplication.Current, so all of
 * them must run inside a request.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Text;
using System.Security.Cryptography;
using System.IO.Compression;
using System.Web.UI;
using System.Web.Hosting;
using System.IO;
using Framework.Project.Web.Extension;


namespace Framework.Project.Web.Mvc
{
    public class CFrameworkResourceModule : CHttpModuleBase
    {
       
                #region Properties

        public CHttpApplication Application
        {
            get { return CHttpApplication.Current; }
        }

        /// <summary>
        /// SetClientSideCache reads the int (in days) for max-age and the TimeSpan for Expires. The
        /// TimeSpan is computed once when the type initializes, so assigning CACHE_DURATION_INT
        /// later changes max-age but not Expires.
        /// </summary>
        public static  int CACHE_DURATION_INT = 30;
        public static TimeSpan CACHE_DURATION = TimeSpan.FromDays(CACHE_DURATION_INT);
        /// <summary>
        /// Name of the query parameter that carries the requested file path. GetUrl, both writers
        /// and the Telerik checks all read it.
        /// </summary>
        public static string QueryKeyName = "file";
        /// <summary>
        /// Prefix for the fixed Telerik CSS names, giving "telerik.common.css" and
        /// "telerik.&lt;theme&gt;.css" inside TelerikCssFolderName.
        /// </summary>
        public string TelerikFilePrefixName = "telerik";
        public string TelerikRTLPrefixName = "rtl";
        /// <summary>
        /// Query parameter holding comma-separated numeric component ids, which the JavaScript
        /// bundle resolves into script lists.
        /// </summary>
        public string TelerikComponentQueryName = "cmp";
        public string TelerikThemeQueryName = "theme";
        public string TelerikCssFolderName = "Content";
        public static string TelerikJsFolderName = "Scripts";
        public static string TelerikExtensionFileName = "TordazaTExtension.js";
        /// <summary>
        /// Appended as a query parameter only for third-party URLs; framework URLs carry the
        /// version in the path instead.
        /// </summary>
        public static string VersionInfoKeyName = "rls";
        #endregion
        #region HttpModule Members
        public override void Init(System.Web.HttpApplication HttpApp)
        {
            HttpApp.BeginRequest += BeginRequestExecute;
        }

        protected static string[] resourceNames = null;

        /// <summary>
        /// The version has its dots replaced by underscores. For version "2.1.0" and "a.js", a
        /// framework URL is "2_1_0/&lt;prefix&gt;?file=a.js" and a third-party URL is
        /// "&lt;prefix&gt;?file=a.js&amp;rls=2_1_0". Both still match IsMiderelHandlerRequest,
        /// because that check only looks at the end of the path.
        /// </summary>
        public static string GetUrl(string FileName, bool IsThirdPartyFrameworkResource = false)
        {
            string Url = "";
            if (!IsThirdPartyFrameworkResource)
            {
                Url = CHttpApplication.ProgramVersion.Replace(".", "_") + CUrlRoutingModule.SLASH + CHttpApplication.FrameworkResourcePrefix + "?" + QueryKeyName + "=" + FileName;
            }
            else
                Url = CHttpApplication.FrameworkResourcePrefix + "?" + QueryKeyName + "=" + FileName + "&" + VersionInfoKeyName + "=" + CHttpApplication.ProgramVersion.Replace(".", "_");
            return Url;
        }

        /// <summary>
        /// Compares only the end of Request.Path, ignoring case and the query string, so any
        /// folders before the prefix (such as the version segment from GetUrl) still match.
        /// </summary>
        private static bool IsMiderelHandlerRequest(HttpApplication httpApp)
        {
            return httpApp.Request.Path.EndsWith(CHttpApplication.FrameworkResourcePrefix, StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsMiderelTempHandlerRequest(HttpApplication httpApp)
        {
            return httpApp.Request.Path.EndsWith(CHttpApplication.FrameworkTempResourcePrefix, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Upload-progress and upload-callback requests only get no-cache headers and skip resource
        /// serving. For other requests, each writer ends the response when it serves a file.
        /// Execution only continues below them when no file was served.
        /// </summary>
        private void BeginRequestExecute(Object sender, EventArgs e)
        {
            HttpApplication httpApp = sender as HttpApplication;

            if (CUpdatePanelCompressModule.IsASPxUploadProgressHttpHandler(httpApp) || CHttpApplication.Current.IsExistParameter("DXUploadingCallback"))
            {
                httpApp.Response.AddHeader("Pragma", "no-cache");
                httpApp.Response.AddHeader("Cache-Control", "private, no-cache");
            }
            else
            {
                if (IsMiderelHandlerRequest(httpApp))
                    WriteExistResourceFromDirectory();

                if (IsMiderelTempHandlerRequest(httpApp))
                    WriteExistResourceFromTempDirectory();

             // Requests other than DevExpress or Telerik handler requests get no-cache headers.
             // Ajax requests get them again even when they are handler requests.
             if (!(CUpdatePanelCompressModule.IsDxHandlerRequest(httpApp) || CUpdatePanelCompressModule.IsTelerikHandlerRequest(httpApp)))
             SetClientSideCache(DateTime.Now, false);
             if ( Framework.Project.Web.Extension.HttpRequestExtension.IsAjaxRequest(httpApp.Request))
                 SetClientSideCache(DateTime.Now, false);
            }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Serves a file from the temp folder as an attachment whose file name is the query value.
        /// Headers are cleared first so that only the content type and disposition set here are
        /// sent.
        /// </summary>
        public void WriteExistResourceFromTempDirectory()
        {
            HttpResponse Response = CHttpApplication.Current.Response;
            CHttpApplication Application = CHttpApplication.Current;

            String FileName = CHttpApplication.Current.GetParameterName(QueryKeyName);
            string TempDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CHttpApplication.FrameworkTempDirectoryName);
            string FileNameWithPath = Path.Combine(TempDir, FileName);

            // Rejects names that resolve outside the temp folder, such as "..\x.config", with a
            // 404 before any file access.
            if (!IsPathInsideFolder(TempDir, FileNameWithPath))
                throw new HttpException(404, "File not found");
     
            Response.Clear();
            Response.ClearHeaders();
            Response.ContentType = GetContentType(FileName);
            Response.AppendHeader("content-disposition", "attachment; filename=" + FileName);
            Response.TransmitFile(FileNameWithPath);
            Response.Flush();
            Response.End();
        }

        /// <summary>
        /// Either builds a Telerik bundle (file name contains the marker) or serves one file from
        /// the resource folder. When the file is missing or outside the folder, nothing is written
        /// and the request continues down the pipeline.
        /// </summary>
        public void WriteExistResourceFromDirectory()
        {
            byte[] FileBuffer = null;
            HttpRequest Request = CHttpApplication.Current.Request;
            HttpResponse Response = CHttpApplication.Current.Response;
            CHttpApplication Application = CHttpApplication.Current;

            String QueryValue = CHttpApplication.Current.GetParameterName(QueryKeyName);
            String TelerikThemeName = CHttpApplication.Current.GetParameterName(TelerikThemeQueryName);

            // An empty or null resource folder name makes the application base directory itself
            // the resource folder.
            string ResourceDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.IsNullOrEmpty(CHttpApplication.FrameworkResourceDirectoryName) ? "" : CHttpApplication.FrameworkResourceDirectoryName);
            string FilePath = Path.Combine(ResourceDir, QueryValue);
            if (IsTelerikFile())
            {
                DateTime lastWrite = DateTime.MinValue;
                string TelerikFileDir = "";
                string TordazaFileDir = "";

                // The bundle's content type for minification comes from the requested name's
                // extension: CSS if it ends in ".css", otherwise JavaScript.
                JsOrCssContentType contentType = IsFileCss(QueryValue) ? JsOrCssContentType.CssContent : JsOrCssContentType.JsContent;

                if (IsTelerikCssFile())
                    TelerikFileDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, TelerikCssFolderName);
                else
                    TelerikFileDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, TelerikJsFolderName);

                if (IsTelerikCssFile())
                    TordazaFileDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CHttpApplication.FrameworkResourceDirectoryName);

                // The CSS bundle is the framework CSS file, then telerik.common.css, then the
                // theme file, in that order. With lengths 100, 200 and 50, the copies land at
                // offsets 0, 100 and 300 of a 350-byte buffer. Last-Modified uses only the
                // framework file's write time.
                if (IsTelerikCssFile())
                {
                    string CommonCssFile = Path.Combine(TelerikFileDir, TelerikFilePrefixName + ".common.css");
                    string ThemeCssFile = Path.Combine(TelerikFileDir, TelerikFilePrefixName + "." + TelerikThemeName + ".css");
                    string TordazaCssFileWithPath = Path.Combine(TordazaFileDir, QueryValue);

                    // Checks the framework file and the theme file, whose name comes from the
                    // "theme" query value. The common file name is fixed and not checked.
                    if (!IsPathInsideFolder(TordazaFileDir, TordazaCssFileWithPath) || !IsPathInsideFolder(TelerikFileDir, ThemeCssFile))
                        throw new HttpException(404, "File not found");

                    lastWrite = System.IO.File.GetLastWriteTime(TordazaCssFileWithPath);

                    byte[] CommonBytes = System.IO.File.ReadAllBytes(CommonCssFile);
                    byte[] ThemeBytes = System.IO.File.ReadAllBytes(ThemeCssFile);
                    byte[] TordazaCssBytes = System.IO.File.ReadAllBytes(TordazaCssFileWithPath);

                    FileBuffer = new byte[CommonBytes.Length + TordazaCssBytes.Length + ThemeBytes.Length];
                    Buffer.BlockCopy(TordazaCssBytes, 0, FileBuffer, 0, TordazaCssBytes.Length);
                    Buffer.BlockCopy(CommonBytes, 0, FileBuffer, TordazaCssBytes.Length, CommonBytes.Length);
                    Buffer.BlockCopy(ThemeBytes, 0, FileBuffer, CommonBytes.Length + TordazaCssBytes.Length, ThemeBytes.Length);
                }

                // For "cmp=3,7", each id is parsed as Int16 and mapped to a component name, then
                // to a type. An instance of that type is created and appends its required script
                // names to TelerikSourceFileNames. The instance is then disposed.
                if (IsTelerikJavascriptFile())
                {
                    string QueryString = CHttpApplication.Current.GetParameterName(TelerikComponentQueryName);
                    string[] Components = QueryString.Split(',');

                    List<string> TelerikSourceFileNames = new List<string>();
                    string strComponentName;
                    Type componentType;
                    foreach (string strComponentId in Components)
                    {                 
                        strComponentName = CTelerikComponentRequiredJsList.ComponentNameListById[Convert.ToInt16(strComponentId)];
                        componentType = CTelerikComponentRequiredJsList.ComponentNameToJsFile[strComponentName];
                        var RequiredJsList = (CTelerikRequiredJsListBase)Activator.CreateInstance(componentType);
                        RequiredJsList.ToCopy(TelerikSourceFileNames);
                        RequiredJsList.Dispose(); RequiredJsList = null;
                    }

                    StringBuilder strFileContent = new StringBuilder();
                    string FilePathStr = "";

                    string strTordazaFilePathWithApplicationPath = "";
                    string strTordazaFilePath = "";
                    String FileDir;
                    String CompleteFileData = "";
                    String PureFileData;
                    // Names not starting with the resource prefix are read as-is from the Scripts
                    // folder. Names that start with it have "<prefix>?file=" cut off, so
                    // "<prefix>?file=x/y.js" reads "x/y.js" from the resource folder. Only those
                    // framework files are minified. The newest write time over all files becomes
                    // Last-Modified.
                    foreach (var strSourceFilePath in TelerikSourceFileNames)
                    {
                        FileDir = strSourceFilePath;
                        PureFileData = "";
                        strTordazaFilePath = "";

                        if (!FileDir.StartsWith(CHttpApplication.FrameworkResourcePrefix))
                        {
                            FilePathStr = Path.Combine(TelerikFileDir, FileDir);
                            PureFileData = File.ReadAllText(FilePathStr, Encoding.UTF8);
                        }
                        else
                        {
                            strTordazaFilePathWithApplicationPath = FileDir;
                            int QueryNameIndex = (CHttpApplication.FrameworkResourcePrefix + "?" + QueryKeyName + "=").Length;
                            strTordazaFilePath = strTordazaFilePathWithApplicationPath.Remove(0, QueryNameIndex);
                            FilePathStr = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CHttpApplication.FrameworkResourceDirectoryName, strTordazaFilePath);

                            CompleteFileData = File.ReadAllText(FilePathStr, Encoding.UTF8);

                            if (Application.JsIsMinify)
                                PureFileData = CMinifierManager.MinifyContent(CompleteFileData, contentType);
                            else
                                PureFileData = CompleteFileData;
                        }
                        DateTime fileLastWrite = System.IO.File.GetLastWriteTime(FilePathStr);
                        if (fileLastWrite > lastWrite)
                            lastWrite = fileLastWrite;

                        // AppendLine puts a line break after each file, so the end of one script
                        // never runs into the start of the next.
                        strFileContent.AppendLine(PureFileData);
                    }

                    FileBuffer = Encoding.UTF8.GetBytes(strFileContent.ToString());
                }

                // CSS is minified once over the whole concatenated buffer, while JavaScript was
                // minified per file above.
                if (IsTelerikCssFile() && Application.CssIsMinify)
                {
                    string strContent = Encoding.UTF8.GetString(FileBuffer);
                    string strCompresedContent = CMinifierManager.MinifyContent(strContent, contentType); // css compress and return new content
                    FileBuffer = Encoding.UTF8.GetBytes(strCompresedContent);
                }

                SetClientSideCache(lastWrite);

                Response.OutputStream.Write(FileBuffer, 0, FileBuffer.Length);

                Response.ContentType = CFrameworkResourceModule.GetContentType(QueryValue);
                // Response.End stops the request, so the single-file branch below is not reached
                // after a bundle is sent.
                Response.End();
            }

            // Serves the file only when it resolves inside the resource folder and exists.
            if (IsPathInsideFolder(ResourceDir, FilePath) && System.IO.File.Exists(FilePath))
            {
                // CSS and JavaScript are minified when the application flag for their type is set.
                // The minified text is re-encoded as UTF-8, while other files are sent as raw
                // bytes.
                if (IsFileCss(FilePath) || IsFileJavascript(FilePath))
                {
                    var IsMinify = false;
                    var type = IsFileCss(FilePath) ? JsOrCssContentType.CssContent : JsOrCssContentType.JsContent;
                    switch (type)
                    {
                        case JsOrCssContentType.CssContent: IsMinify = Application.CssIsMinify; break;
                        case JsOrCssContentType.JsContent: IsMinify = Application.JsIsMinify; break;
                    }

                    if (IsMinify)
                    {
                        string strFileContentStr = System.IO.File.ReadAllText(FilePath);
                        string strCompresedContent = CMinifierManager.MinifyContent(strFileContentStr, type);
                        FileBuffer = Encoding.UTF8.GetBytes(strCompresedContent);
                    }
                    else
                    {
                        FileBuffer = System.IO.File.ReadAllBytes(FilePath);
                    }
                }
                else
                {
                    FileBuffer = System.IO.File.ReadAllBytes(FilePath);                   
                }

                DateTime lastWrite = System.IO.File.GetLastWriteTime(FilePath);

                SetClientSideCache(lastWrite, true, FileBuffer);

                Response.OutputStream.Write(FileBuffer, 0, FileBuffer.Length);

                Response.ContentType = CFrameworkResourceModule.GetContentType(QueryValue);            
                Response.End();
            }
        }

        /// <summary>
        /// Both paths are made absolute, and a single trailing separator is put on the base. That
        /// way, base "C:\Res" accepts "C:\Res\a.js" but not "C:\Resources\a.js". Comparison ignores
        /// case.
        /// </summary>
        private static bool IsPathInsideFolder(string baseFolder, string path)
        {
            string fullBase = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// With isCache set, the response is public, expires in CACHE_DURATION, has max-age
        /// CACHE_DURATION_INT days and carries lastModified. Without it, the response is marked
        /// no-cache and given an Expires one day in the past.
        /// </summary>
        public static void SetClientSideCache(DateTime lastModified, bool isCache = true, byte[] byteArray = null)
        {
            var Response = CHttpApplication.Current.Response;
            if (isCache)
            {
                Response.Cache.SetCacheability(HttpCacheability.Public);
                Response.Cache.SetExpires(DateTime.Now.Add(CACHE_DURATION));
                Response.Cache.SetMaxAge(new TimeSpan(CACHE_DURATION_INT, 0, 0, 0));
            Response.Cache.SetLastModified(lastModified);
            }            
            else
            {
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
            }            
        }

        /// <summary>
        /// Sets an ETag only when the request has no If-None-Match header. MD5 of the bytes
        /// formatted by BitConverter as "0A-1B-..." becomes the quoted tag "\"0A1B...\"".
        /// </summary>
        public static void SetETag(byte[] byteArr)
        {          
            var Response = CHttpApplication.Current.Response;
            var Request = CHttpApplication.Current.Request;

            string etagheader = Request.Headers["If-None-Match"];

            if (string.IsNullOrEmpty(etagheader)){
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] hash = md5.ComputeHash(byteArr);
                string hashString = BitConverter.ToString(hash);
                Response.Cache.SetETag("\"" + hashString.Replace("-", "") + "\"");
            }
        }

        /// <summary>
        /// Matches the extension exactly and case-sensitively, so ".JPG" or an unlisted extension
        /// falls through to the initial default value.
        /// </summary>
        public static string GetContentType(string File)
        {
            string csContentType = "application/octetstream";
            switch (Path.GetExtension(File))
            {
                case ".htm": csContentType = "text/html"; break;
                case ".html": csContentType = "text/html"; break;
                case ".css": csContentType = "text/css"; break;
                case ".js": csContentType = "text/javascript"; break;
                case ".jpg": csContentType = "image/jpeg"; break;
                case ".png": csContentType = "image/png"; break;
                case ".gif": csContentType = "image/gif"; break;
                case ".bmp": csContentType = "image/bmp"; break;
                case ".tif": csContentType = "image/tiff"; break;
                case ".pdf": csContentType = "application/pdf"; break;
                case ".xls": csContentType = "application/vnd.ms-excel"; break;
                case ".doc": csContentType = "application/msword"; break;
                case ".rtf": csContentType = "application/msword"; break;
                case ".ppt": csContentType = "application/vnd.ms-powerpoint"; break;
                case ".mdb": csContentType = "application/msaccess"; break;
                case ".zip": csContentType = "application/zip"; break;
                case ".rar": csContentType = "application/x-rar-compressed"; break;
                case ".7z": csContentType = "application/x-7z-compressed"; break;
                case ".gzip": csContentType = "application/x-gzip"; break;
                case ".ttf": csContentType = "application/octet-stream"; break;
                case ".dll": csContentType = "application/octet-stream"; break;
                case ".ico": csContentType = "image/x-icon"; break;
                case ".jpeg": csContentType = "image/jpeg"; break;
                case ".mpeg": csContentType = "video/mpeg"; break;
                case ".mpg": csContentType = "video/mpeg"; break;
                case ".pic": csContentType = "image/pict"; break;
                case ".qt": csContentType = "video/quicktime"; break;
                case ".xml": csContentType = "application/xml"; break;
                case ".docx": csContentType = "application/vnd.openxmlformats-officedocument.wordprocessingml.document"; break;
                case ".pptx": csContentType = "application/vnd.openxmlformats-officedocument.presentationml.presentation"; break;
                case ".xlsx": csContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"; break;
            }
            return csContentType;
        }

        /// <summary>
        /// Builds an absolute URL to the temp prefix with the name in the "file" parameter, which
        /// WriteExistResourceFromTempDirectory later resolves inside the temp folder.
        /// </summary>
        public static string GetFrameworkResourceTempPathWithFileName(string FileName)
        {
            string strFileName = CPageBase.GetUrlWithVirtualPath(CUrlRoutingModule.SLASH + CHttpApplication.FrameworkTempResourcePrefix + "?file=" + FileName);
            string strUrlBasePath = CPageBase.GetUrlBasePath();
           
            return CPageBase.GetJoiningUrl(strUrlBasePath, strFileName);
        }

        /// <summary>
        /// Extension checks are case-sensitive: "a.CSS" is not treated as CSS.
        /// </summary>
        public static bool IsFileCss(string File)
        {
            return Path.GetExtension(File) == ".css";
        }

        public static bool IsFileJavascript(string File)
        {
            return Path.GetExtension(File) == ".js";
        }

        public static bool IsFileHtml(string File)
        {
            return Path.GetExtension(File) == ".htm" || Path.GetExtension(File) == ".html";
        }

        /// <summary>
        /// The marker may appear anywhere in the "file" value. The CSS and JavaScript variants
        /// below return false whenever it is absent.
        /// </summary>
        public static bool IsTelerikFile()
        {
            return CHttpApplication.Current.GetParameterName(QueryKeyName).Contains("t$");
        }

        public static bool IsTelerikCssFile()
        {
            bool isTelerikCss = false;
            if (IsTelerikFile())
                isTelerikCss = CHttpApplication.Current.GetParameterName(QueryKeyName).EndsWith(".css");
            return isTelerikCss;
        }

        public static bool IsTelerikJavascriptFile()
        {
            bool isTelerikJavascript = false;
            if (IsTelerikFile())
                isTelerikJavascript = CHttpApplication.Current.GetParameterName(QueryKeyName).EndsWith(".js");

            return isTelerikJavascript;
        }
        #endregion
    }
}
