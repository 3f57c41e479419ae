using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace ZalraDor.Site.Tests
{
	/// <summary>
	/// Theme resources through CFrameworkResourceModule (&lt;ver&gt;/TORDAZA.axd?file=, the t$ bundles) with a 404
	/// for a resource it does not serve, and CAuthorizeErrorPage for the part the seed denies to the users' group
	/// (PartRights: project 303, group 1, part 30 RegisteredUsers, AccessLevel None).
	/// </summary>
	public class ResourceAndErrorPageTests : IClassFixture<CSiteFixture>
	{
		private readonly CSiteFixture FSite;

		public ResourceAndErrorPageTests(CSiteFixture Site)
		{
			FSite = Site;
		}

		private static string Text(HttpResponseMessage Response)
		{
			return Response.Content.ReadAsStringAsync().Result;
		}

		private static string RepoFile(params string[] Parts)
		{
			return File.ReadAllText(Path.Combine(CSiteFixture.FindRoot(), Path.Combine(Parts)));
		}

		private static string ThemeFile(string Name)
		{
			return RepoFile("Framework.Project.Web.Mvc", "AResource", "TORDAZA", Name);
		}

		/// <summary>The addresses of the page's link, script and img elements, resolved as a browser does.</summary>
		private static List<Uri> Links(Uri Page, string Html)
		{
			List<Uri> Result = new List<Uri>();
			foreach (Match Link in Regex.Matches(Html, "<(?:link|script|img)\\b[^>]*?\\b(?:href|src)=\"([^\"]+)\""))
				Result.Add(new Uri(Page, WebUtility.HtmlDecode(Link.Groups[1].Value)));
			return Result;
		}

		[Fact]
		public void LoginPageLinksAnswerAndThemeFilesAreServedAsTheyAre()
		{
			using (HttpClient Client = FSite.NewClient())
			{
				Uri Page = new Uri(FSite.BaseUrl + "/admin/login/");
				List<Uri> Urls = Links(Page, Text(Client.GetAsync(Page).Result));
				Assert.Contains(Urls, u => u.Query.Contains("file=TordazaJsLibrary.js"));
				Assert.Contains(Urls, u => u.AbsolutePath.EndsWith(".css"));
				foreach (Uri Url in Urls)
					Assert.True(Client.GetAsync(Url).Result.StatusCode == HttpStatusCode.OK, Url + " does not answer 200");

				// CZalraDorCommon.JsIsMinify is false: the script comes unchanged, with the module's cache headers.
				HttpResponseMessage Script = Client.GetAsync(Urls.Find(u => u.Query.Contains("file=TordazaJsLibrary.js"))).Result;
				Assert.Equal("text/javascript", Script.Content.Headers.ContentType.MediaType);
				Assert.True(Script.Headers.CacheControl.Public);
				Assert.Equal(ThemeFile("TordazaJsLibrary.js"), Text(Script));
			}
		}

		[Fact]
		public void BundlesJoinTheirFiles()
		{
			using (HttpClient Client = FSite.NewClient())
			{
				HttpResponseMessage Css = Client.GetAsync(FSite.BaseUrl + "/admin/Content/TORDAZA.axd?file=t$.zalrador.css&rls=1&theme=Office2010Blue").Result;
				Assert.Equal(HttpStatusCode.OK, Css.StatusCode);
				Assert.Equal("text/css", Css.Content.Headers.ContentType.MediaType);
				// The framework style sheet comes first, then Content/telerik.common.css and the theme's.
				Assert.Equal(ThemeFile("t$.zalrador.css") + RepoFile("stubs", "Telerik.Web.Mvc", "Content", "telerik.common.css")
					+ RepoFile("stubs", "Telerik.Web.Mvc", "Content", "telerik.Office2010Blue.css"), Text(Css));

				// Component 23 (TORDAZATextBox) brings its framework script.
				HttpResponseMessage Js = Client.GetAsync(FSite.BaseUrl + "/admin/Scripts/TORDAZA.axd?file=t$.js&cmp=23&rls=1").Result;
				Assert.Equal(HttpStatusCode.OK, Js.StatusCode);
				Assert.Contains(ThemeFile("TordazaTextBox.js").Trim(), Text(Js));
			}
		}

		[Fact]
		public void UnservedResourceIsNotFound()
		{
			using (HttpClient Client = FSite.NewClient())
			{
				// A name outside Theme/TORDAZA or a missing file is not served by the module.
				foreach (string File in new[] { "../../Web.config", "nosuch.js" })
				{
					HttpResponseMessage Response = Client.GetAsync(FSite.BaseUrl + "/1_0/TORDAZA.axd?file=" + File).Result;
					Assert.Equal(HttpStatusCode.NotFound, Response.StatusCode);
					Assert.DoesNotContain("appSettings", Text(Response));
				}
			}
		}

		[Fact]
		public void PartTheUserHasNoRightToGivesTheAuthorizeErrorPageAndAnUnknownPartTheNotFoundPage()
		{
			using (HttpClient Client = FSite.NewClient())
			{
				Assert.Contains("document.location=", FSite.SignIn(Client, "admin", "admin"));

				// The list and the part pages (CPartPage, CPartSettingsPage check the part before they load it).
				foreach (string Url in new[] { "List/303/30/1/", "Settings/303/30/", "New/303/30/", "Edit/303/30/1/1/", "Copy/303/30/1/" })
					Assert.Contains("You Are Not Authorized to View This Page !", Text(Client.GetAsync(FSite.BaseUrl + "/admin/Part/" + Url + "?ObjectID=bm9uZQ==").Result));

				// A part that the project does not have (CRecordListPage.ParseUrl) gives the page-not-found page.
				HttpResponseMessage Response = Client.GetAsync(FSite.BaseUrl + "/admin/Part/List/303/999/1/").Result;
				Assert.Equal(HttpStatusCode.NotFound, Response.StatusCode);
				Assert.Contains("<title>Page Not Found !</title>", Text(Response));
			}
		}
	}
}
