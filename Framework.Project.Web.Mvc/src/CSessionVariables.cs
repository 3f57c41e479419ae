/*
 * Holds per-user state for the MVC layer as public mutable fields with defaults: authentication
 * and licence flags, culture and language choices, an HTML rendering helper with its writer and
 * buffer, grid settings keyed by URL, and uploaded files. The history stack is created on first
 * read. Uploaded files stay in a dictionary until ClearUploadedFiles disposes their streams and
 * empties it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Globalization;
using System.Web.UI;
using System.Web.Mvc;
using Framework.Project;
using Framework.Project.Info;
using Framework.Project.Adapter;
using Framework.Project.Adapter.Native;
using HtmlAgilityPack;

namespace Framework.Project.Web.Mvc
{
    public class CSessionVariables : CDefaultTypeObject<CSessionVariables>
    {
        private Stack<string> _history = null;
        /// <summary>
        /// Created lazily on first access, so a new instance allocates no stack until something
        /// reads History, and the getter never returns null.
        /// </summary>
        public Stack<string> History
        {
            get
            {
                if (_history == null) _history = new Stack<string>();
                return _history;
            }
        }

        /// <summary>
        /// These are static, so their values are shared by every instance rather than set per
        /// session.
        /// </summary>
        public static int MaxHistoryCapacity = 20;
        public static int MinHistoryCapacity = 10;

        public bool IsFirstLogon = true;
        public CNativeProjectAdapter ProjectAdapter = null;
        public Exception LastException = null;
        public CClientType ClientType = CClientType.Unassigned;
        public string Theme = null;
        public Boolean DebugMode = false;
        public Boolean IsAuthenticated = false;
        public Boolean PartFormNewRow = false;
        public Object ChooseResult = null;
        public Boolean AddToHistory = true;
        public int DefaultLanguageId = 1;
        public string DefaultLanguageName = "English";
        public CultureInfo Culture = new CultureInfo("en-US");
        public CultureInfo UICulture = new CultureInfo("en-US");
        public Boolean RememberMe = false;
        public HtmlHelper HtmlVirtualHelper = null;
        public ViewContext HtmlVirtualHelper_ViewContext = null;
        public CViewPage HtmlVirtualHelper_ViewPage = null;
        public HtmlTextWriter HtmlVirtualHelper_HtmlTextWriter = null;
        public StringBuilder HtmlVirtualHelper_StringBuilder = null;
        public Boolean ColumnsAreReady = false;
        public HtmlDocument htmlDocument = new HtmlDocument();
        public Dictionary<string, CUploadFileInfo> UploadedFileList = new Dictionary<string, CUploadFileInfo>();
        /// <summary>
        /// The arguments are hours, minutes and seconds, which gives an interval of ten minutes.
        /// </summary>
        public TimeSpan TicketListPageRefreshMinute = new TimeSpan(00, 10, 00);
        public Dictionary<string, string> GridSettingsByUrl = new Dictionary<string, string>(); 

        public Boolean LicenceControlled = false;
        public int LicenceCount = 1;

        /// <summary>
        /// Does nothing when the list is null or empty. Otherwise it disposes each stream and
        /// resets each entry's fields before clearing the dictionary, so any remaining reference to
        /// an entry sees a null stream and zero length.
        /// </summary>
        public void ClearUploadedFiles()
        {
            if (UploadedFileList != null)
                if (UploadedFileList.Count > 0)
                {
                    foreach (KeyValuePair<string, CUploadFileInfo> valuePair in UploadedFileList)
                    {
                        valuePair.Value.FileContent.Dispose();
                        valuePair.Value.FileContent = null;
                        valuePair.Value.FileName = null;
                        valuePair.Value.ContentLength = 0;
                        valuePair.Value.ContentType = "";
                    }
                    // Cleared only after the loop, because changing the dictionary while
                    // enumerating it would throw.
                    UploadedFileList.Clear();
                }
        }


    }
}
