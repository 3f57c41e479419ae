/*
 * Runs pages and helpers of the web layer through CWebTestHost, which gives each test an
 * HttpContext and an uninitialized CHttpApplication as the current request. The tests cover the
 * page-not-found document, doctype rendering, the user's IP address, how a posted date is merged
 * into a row's date, EditorCreated calls during grid preparation, and reading the upload image
 * page's parameters from its own URL. Each test calls Begin before anything that reads the current
 * context or application.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using DevExpress.Web.Mvc;
using Framework.Project.Adapter.Native;
using Framework.Project.Info;
using Framework.Project.Web.Mvc;
using Framework.Project.Web.Mvc.Html;
using Xunit;

namespace Framework.Project.Web.Tests
{
    public class PageTests
    {
        [Fact]
        public void PageNotFoundPageRendersItsDocument()
        {
            CWebTestHost.Begin("nothing/", "", new StringWriter());
            // RenderMode.NormalWithValue returns the whole document as a string.
            string html = new CPageNotFoundPage().GetHtmlString(RenderMode.NormalWithValue);

            Assert.StartsWith("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\"", html);
            Assert.Contains("<title>Page Not Found !</title>", html);
            Assert.Contains(CFrameworkResourceModule.GetUrl("PageNotFoundcss.css", false), html);
            Assert.Contains("We're sorry! This page is not available.", html);
            Assert.Contains(CPageNotFoundPage.VersionInfo, html);
        }

        [Fact]
        public void DocTypeIsAppendedToWhatTheBuilderHolds()
        {
            StringBuilder output = new StringBuilder("<!-- page -->");
            // Render appends to the builder, keeping what it already holds, and ends with a line
            // end.
            new HtmlDocType() { htmlType = HtmlVersion.Html_v5 }.Render(output);

            Assert.Equal("<!-- page --><!DOCTYPE html>" + Environment.NewLine, output.ToString());
        }

        /// <summary>
        /// A worker request carrying a forwarded-for header among its unknown headers.
        /// </summary>
        class CForwardedRequest : SimpleWorkerRequest
        {
            public CForwardedRequest() : base("ping/", "", new StringWriter()) { }

            public override string[][] GetUnknownRequestHeaders()
            {
                return new[] { new[] { "X-Forwarded-For", "192.168.1.20" } };
            }
        }

        [Fact]
        public void UsersIpAddressIsTheAddressTheRequestCameFrom()
        {
            CWebTestHost.Begin(new CForwardedRequest());

            // The address returned is the one the request came from, not the forwarded-for
            // header's value.
            Assert.Equal("127.0.0.1", CUserInfoExtension.IpAddress(null));
        }

        [Fact]
        public void PostedDateOfADateFieldReplacesTheRowsDate()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Day", typeof(DateTime));
            table.Rows.Add(new DateTime(2000, 5, 10, 14, 30, 0));
            // The client posts the milliseconds since 1970-01-01 (UTC) of the chosen day's local midnight.
            object value = (new DateTime(2000, 6, 1, 0, 0, 0, DateTimeKind.Local).ToUniversalTime() - new DateTime(1970, 1, 1)).TotalMilliseconds;

            // The expected value takes the day from the posted milliseconds, read in local time,
            // and keeps the row's 14:30 time of day.
            CPartPage.CorrectValue(new CFieldInfo(1, "Day", "Day", CDataType.Date, false, true), table.DefaultView[0], ref value);

            Assert.Equal(new DateTime(2000, 6, 1, 14, 30, 0), (DateTime)value);
        }

        [Fact]
        public void EachEditorCreatedSubscriberRunsOncePerGridEditor()
        {
            HttpContext context = CWebTestHost.Begin("ping/", "", new StringWriter());
            // A session is attached because SessionVariables on the current application reads it.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            // The adapter is built without running its constructor; only AllAccessible is set on
            // it.
            CNativeProjectAdapter adapter = (CNativeProjectAdapter)FormatterServices.GetUninitializedObject(typeof(CNativeProjectAdapter));
            adapter.AllAccessible = true;
            CHttpApplication.Current.SessionVariables.ProjectAdapter = adapter;
            // The field gets an empty table as owner.
            CFieldInfo field = new CFieldInfo(1, "Name", "Name", CDataType.Text, 20) { Owner = new CTableInfo() };
            CProjectWebHelper helper = new CProjectWebHelper();
            int calls = 0;
            helper.EditorCreated += (Sender, e) => calls++;

            // With one field in the list, one EditorCreated call is expected.
            helper.PrepareGrid(new GridViewSettings(), new DataTable(), new CGridInfo(), new CFieldInfoList { field });

            Assert.Equal(1, calls);
        }

        [Fact]
        public void UploadImagePageOpenedFromItsUrlReadsTheMaximumImageSize()
        {
            CWebTestHost.Begin("ping/", "", new StringWriter());
            // Initialize runs in a first request; the built URL is then opened as a second
            // request.
            CHttpApplication.Current.Initialize();
            string url = CUploadPartImagePage.GetUrl("part", 1, 4, 1, "", 0, 800, 600, "", "");
            // The URL is split at '?': the path without its leading slash, and the query after it.
            CWebTestHost.Begin(url.Substring(1, url.IndexOf('?') - 1), url.Substring(url.IndexOf('?') + 1), new StringWriter());

            // Read as CUploadPartImagePage.ContentInitialize reads them.
            Assert.Equal(800, CPageBase.Helper.DecryptInteger(CPageBase.Application.GetParameter<string>("MaxImageWidth")));
            // The 800 and 600 given to GetUrl come back only after decrypting, so they travel
            // encrypted in the URL.
            Assert.Equal(600, CPageBase.Helper.DecryptInteger(CPageBase.Application.GetParameter<string>("MaxImageHeight")));
        }
    }
}
