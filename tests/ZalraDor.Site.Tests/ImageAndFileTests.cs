using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Xunit;

namespace ZalraDor.Site.Tests
{
	/// <summary>
	/// /Part/UploadImage/, /Part/ImageHandler/ and /Part/File/ on the Photo image field (no. 4) of the department part
	/// (project 303, part 20), signed in as admin with a cookie jar. The department is opened in a part page
	/// (/Part/Edit/303/20/KEY/1/), which puts the part in the session's cache under the ObjectID the handlers take.
	/// </summary>
	public class ImageAndFileTests : IClassFixture<CSiteFixture>
	{
		private readonly CSiteFixture FSite;

		// A 1x1 PNG.
		private static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg==");

		public ImageAndFileTests(CSiteFixture Site)
		{
			FSite = Site;
		}

		/// <summary>Opens the department in its part page and gives the part's ObjectID (PageMethods.objectID).</summary>
		private string OpenDepartment(HttpClient Client, int DepartmentID)
		{
			string ListObjectID = Convert.ToBase64String(Encoding.UTF8.GetBytes("none"));
			return CSiteFixture.ObjectIDOf(FSite.Get(Client, "/Part/Edit/303/20/" + DepartmentID + "/1/?ObjectID=" + Uri.EscapeDataString(ListObjectID)));
		}

		private static string Query(string ObjectID, int DepartmentID)
		{
			return "?ObjectID=" + Uri.EscapeDataString(ObjectID) + "&PartTableNo=1&FieldNo=4&KeyValue=" + DepartmentID;
		}

		private static void SetPhoto(int DepartmentID, byte[] Photo)
		{
			CSiteFixture.Scalar("ZalraDor", "UPDATE `Departments` SET `Photo` = @p0 WHERE `DepartmentID` = @p1", (object)Photo ?? DBNull.Value, DepartmentID);
		}

		[Fact]
		public void StoredImageIsServedAndDownloadedAndEmptyFieldServesTheEmptyImage()
		{
			SetPhoto(1, Png);
			SetPhoto(2, null);
			try
			{
				using (HttpClient Client = FSite.SignedInAdmin())
				{
					string ObjectID = OpenDepartment(Client, 1);
					HttpResponseMessage Image = Client.GetAsync(FSite.BaseUrl + "/Part/ImageHandler/" + Query(ObjectID, 1) + "&Id=" + Guid.NewGuid()).Result;
					Assert.Equal(HttpStatusCode.OK, Image.StatusCode);
					Assert.Equal("image/png", Image.Content.Headers.ContentType.MediaType);
					Assert.Equal(Png, Image.Content.ReadAsByteArrayAsync().Result);

					// /Part/File/ hands the same field's content out as an attachment.
					HttpResponseMessage Download = Client.GetAsync(FSite.BaseUrl + "/Part/File/" + Query(ObjectID, 1)).Result;
					Assert.Equal(HttpStatusCode.OK, Download.StatusCode);
					Assert.Equal("attachment", Download.Content.Headers.ContentDisposition.DispositionType);
					// No metadata gives a file field a type: its bytes go out as arbitrary bytes.
					Assert.Equal("application/octet-stream", Download.Content.Headers.ContentType.MediaType);
					Assert.Equal(Png, Download.Content.ReadAsByteArrayAsync().Result);

					// An empty field gives the empty image (a GIF).
					ObjectID = OpenDepartment(Client, 2);
					HttpResponseMessage Empty = Client.GetAsync(FSite.BaseUrl + "/Part/ImageHandler/" + Query(ObjectID, 2) + "&Id=" + Guid.NewGuid()).Result;
					Assert.Equal(HttpStatusCode.OK, Empty.StatusCode);
					Assert.Equal("image/gif", Empty.Content.Headers.ContentType.MediaType);
					Assert.Equal("GIF8", Encoding.ASCII.GetString(Empty.Content.ReadAsByteArrayAsync().Result, 0, 4));
				}
			}
			finally
			{
				SetPhoto(1, null);
			}
		}

		[Fact]
		public void UploadedImageIsServedBack()
		{
			SetPhoto(2, null);
			try
			{
				using (HttpClient Client = FSite.SignedInAdmin())
				{
					string PartPath = "/Part/Edit/303/20/2/1/?ObjectID=" + Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes("none")));
					string Html = FSite.Get(Client, PartPath);
					// The empty photo's img has no src: an empty one makes the browser ask for the page again.
					Assert.DoesNotContain(" src=\"\"", Between(Html, "<img id=\"cntrlPhoto\"", ">"));
					string ObjectID = CSiteFixture.ObjectIDOf(Html);
					string UploadUrl = "/Part/UploadImage/" + Between(Html, "/Part/UploadImage/", "'").Replace("&amp;", "&");

					// The upload page takes the file posted under its upload control's (type="file" input's) name.
					string UploadPage = FSite.Get(Client, UploadUrl);
					// The client events of the upload control and its button are written with them (CUploadFilePage.ContentFinalize).
					Assert.Contains("dxo.onTextChanged = function(s, e) { window.btnUpload.SetEnabled(window.ucFile.GetText() != ''); };", UploadPage);
					Assert.Contains("dxo.onFileUploadComplete = function(s, e) {PageMethods.hideLoadingPane(); window.btnUpload.SetEnabled(false);", UploadPage);
					Assert.Contains("dxo.onClick = function(s, e) { window.ucFile.UploadFile();};", UploadPage);
					string FileName = Between(UploadPage.Substring(UploadPage.IndexOf("type=\"file\"") - 200), "name=\"", "\"");
					MultipartFormDataContent Form = new MultipartFormDataContent();
					ByteArrayContent File = new ByteArrayContent(Png);
					File.Headers.ContentType = new MediaTypeHeaderValue("image/png");
					Form.Add(File, FileName, "photo.png");
					Assert.Equal(HttpStatusCode.OK, Client.PostAsync(FSite.BaseUrl + UploadUrl, Form).Result.StatusCode);

					// The upload changes the cached row; SaveRecord stores it.
					FSite.CallPageMethod(Client, PartPath, "SaveRecord", ObjectID);

					ObjectID = OpenDepartment(Client, 2);
					HttpResponseMessage Image = Client.GetAsync(FSite.BaseUrl + "/Part/ImageHandler/" + Query(ObjectID, 2) + "&Id=" + Guid.NewGuid()).Result;
					Assert.Equal("image/png", Image.Content.Headers.ContentType.MediaType);
					Assert.Equal(Png, Image.Content.ReadAsByteArrayAsync().Result);
				}
			}
			finally
			{
				SetPhoto(2, null);
			}
		}

		private static string Between(string Text, string Before, string After)
		{
			int Start = Text.IndexOf(Before);
			Assert.True(Start >= 0, "not found: " + Before);
			Start += Before.Length;
			return Text.Substring(Start, Text.IndexOf(After, Start) - Start);
		}

		[Fact]
		public void HandlersAnswerNothingForAnUnknownPartOrRecord()
		{
			using (HttpClient Client = FSite.SignedInAdmin())
			{
				string ObjectID = OpenDepartment(Client, 1);
				// A record the cached part does not hold, and an ObjectID that names no cached part.
				Assert.Empty(Client.GetAsync(FSite.BaseUrl + "/Part/ImageHandler/" + Query(ObjectID, 999)).Result.Content.ReadAsByteArrayAsync().Result);
				Assert.Empty(Client.GetAsync(FSite.BaseUrl + "/Part/File/" + Query("nothing", 1)).Result.Content.ReadAsByteArrayAsync().Result);
			}
		}
	}
}
