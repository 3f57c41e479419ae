/*
 * An HTTP module that checks each incoming request for an upload callback, marked by the
 * DXUploadingCallback query value. For such a request it reads a process name from the request
 * parameters and ends the response when that name is missing. On "Append" it copies the first
 * posted file into a CUploadFileInfo and stores it in HttpContext.Items for code later in the same
 * request. It also keeps upload progress status in application state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Globalization;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.Mvc;
using DevExpress.Web.ASPxUploadControl;
using System.Security.Permissions;
using System.Reflection;

namespace Framework.Project.Web.Mvc {
    public class CUploadProgressManager : IHttpModule {
        
        public static string UploadedFileInfoKey = "UploadedFileInfo";
        public static string fileNamesKey = "fileNames";
        protected internal const int BufferSize = 4096;
        protected internal const string UploadingMarker = "multipart/form-data; boundary=";
        /// <summary>
        /// Application state is shared by all requests; the key is a fixed prefix plus uploadKey.
        /// The as cast yields null when nothing of that type is stored.
        /// </summary>
        public UploadProgressStatus GetStatus(string uploadKey) {
            return HttpContext.Current.Application["DXProgressHandlerKey" + uploadKey] as UploadProgressStatus;
        }
        string GetUploadingProgressKey() {
            return CHttpApplication.Current.Request.QueryString["DXProgressInfo"];
        }
        HttpWorkerRequest GetWorkerRequest(HttpContext context) {
            IServiceProvider requestProvider = context;
            new SecurityPermission(SecurityPermissionFlag.UnmanagedCode).Assert();
            return (HttpWorkerRequest)requestProvider.GetService(typeof(HttpWorkerRequest));  
        }
        bool IsMVCMarkerExist() {
            return !string.IsNullOrEmpty(HttpUtils.GetRequest().QueryString["DXMVC"]);
        }
        bool IsUploading() {
            return !string.IsNullOrEmpty(CHttpApplication.Current.Request.QueryString["DXUploadingCallback"]);
        }
        string UploadingComponentName() {
            return CHttpApplication.Current.Request.QueryString["DXUploadingCallback"];
        }
        /// <summary>
        /// Params covers query string, form, cookies and server variables. A missing name ends the
        /// response, so the comparison runs only when a name exists. The comparison is ordinal and
        /// case-sensitive, so "append" returns false.
        /// </summary>
        public static bool AddFileProcess() {
            string processName = HttpContext.Current.Request.Params["TORDAZAProcessName"];
            if (string.IsNullOrEmpty(processName)) 
                CHttpApplication.Current.Response.End();
            return String.Equals(processName, "Append");
        }
        public static bool RemoveFileProcess() {
            string processName = HttpContext.Current.Request.Params["TORDAZAProcessName"];
            if (string.IsNullOrEmpty(processName))
                CHttpApplication.Current.Response.End();
            return String.Equals(processName, "Remove");
        }
        /// <summary>
        /// Matches only the marker's length from the start of the header, ignoring case with the
        /// invariant culture, so "Multipart/Form-Data; boundary=abc" matches.
        /// </summary>
        bool IsUploadingMarkerExist(string httpRequestHeader) {
            return string.Compare(httpRequestHeader, 0, UploadingMarker, 0, UploadingMarker.Length, true, CultureInfo.InvariantCulture) == 0;
        }
        bool IsValidUrl() {
            return true;
        }
        /// <summary>
        /// Walks up the worker's base types to ISAPIWorkerRequest and sets its private fields so
        /// the given bytes count as the whole request body, already read. If that type is not in
        /// the chain, nothing is changed.
        /// </summary>
        void PushRequestToIIS(HttpWorkerRequest request, byte[] textParts) {
            BindingFlags bindType = BindingFlags.Instance | BindingFlags.NonPublic;
            Type workerType = request.GetType();
            while((workerType != null) && (workerType.FullName != "System.Web.Hosting.ISAPIWorkerRequest")) {
                workerType = workerType.BaseType;
            }
            if(workerType != null) {
                workerType.GetField("_contentAvailLength", bindType).SetValue(request, textParts.Length);
                workerType.GetField("_contentTotalLength", bindType).SetValue(request, textParts.Length);
                workerType.GetField("_preloadedContent", bindType).SetValue(request, textParts);
                workerType.GetField("_preloadedContentRead", bindType).SetValue(request, true);
            }
        }
        public CHttpApplication Application {
            get { return CHttpApplication.Current; }
        }
        /// <summary>
        /// Rewinds the posted stream to 0 before copying its full length into a new memory stream.
        /// Disposing the BinaryReader also closes that input stream, so after this only the copy in
        /// info can be read.
        /// </summary>
        protected void FileUploadComplete(object sender, HttpPostedFile e) {
            CUploadFileInfo info = new CUploadFileInfo();
            info.ContentLength = e.ContentLength;
            info.ContentType = e.ContentType;
            info.FileContent = new CCustomMemoryStream();
            info.FileName = e.FileName;
            System.IO.BinaryReader br = new System.IO.BinaryReader(e.InputStream);
            e.InputStream.Position = 0;
            try
            {
                info.FileContent.ReadFrom(e.InputStream, e.InputStream.Length);
            }
            finally
            {
                br.Dispose();
            }
            // Items lives only for the current request, so this entry is gone once the request
            // ends.
            HttpContext.Current.Items[UploadedFileInfoKey] = info;
        }
        public void Init(HttpApplication context) {
            context.BeginRequest += new EventHandler(BeginRequest);
        }
        /// <summary>
        /// Checks run in order: upload callback, URL, then process name. Only Files[0] is copied
        /// even when several files are posted, and a "Remove" request stores nothing here.
        /// </summary>
        public void BeginRequest(object sender, EventArgs e) {
            if (!IsUploading()) return;
            if (!IsValidUrl()) return;
            if (AddFileProcess()) {
                if (HttpContext.Current.Request.Files.Count > 0) {
                    string[] ac = HttpContext.Current.Request.Files.AllKeys;
                    FileUploadComplete(this, HttpContext.Current.Request.Files[0]);
                }
            }
        }
        /// <summary>
        /// Overwrites any status already stored for this key.
        /// </summary>
        public void SetStatus(string uploadKey, UploadProgressStatus status) {
            HttpContext.Current.Application["DXProgressHandlerKey" + uploadKey] = status;
        }
        #region IHttpModule Members
        public bool IsReusable {
            get { return true; }
        }
        public void Dispose() {
        }
        #endregion
    }
}
