/*
 * Renders a fixed database-connection error page by building an HTML element tree and handing it
 * to the base page for output. As an HTTP handler, ProcessRequest calls GetHtmlString, which first
 * builds a fresh tree in BuildDbConnectionErrorPage and stores it in the inherited htmlElement.
 * Only after that does it let base.GetHtmlString render the tree. Swapping those two steps would
 * render the tree from an earlier call, or none. The visible texts are English, with every label
 * but one paired with a lngkey attribute that holds a <%key%> token. The only value the build
 * reads from outside itself is the static VersionInfo string.
 */
using System.Text;
using System.Web;

using Framework.Project.Info;
using Framework.Project.Web.Mvc.Html;
using Framework.Project.Common;
using Framework.Project.Data;
using Framework.Project.Adapter.Native;
using Framework.Project.Data.Web.UI;
using Framework.Serialization;
using Framework.Data.Sql;

namespace Framework.Project.Web.Mvc
{
	public class CDbConnectionErrorPage : CConstantPageBase, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
	{
		private string sectionName = ConstantPageLabels.SectionName_DbConnectionErrorPage;
                         
		// ====================================================================================================
		public CDbConnectionErrorPage()
           
		{
			// Field initializers run before the constructor body, so sectionName already holds the
			// ConstantPageLabels value when it is copied into SectionName here.
			SectionName = sectionName;
		}
                        
		// ====================================================================================================
		public override string GetHtmlString(RenderMode rendermode)
		{
			string htmlString = "";
				

			// Must come before the base call, because it replaces this.htmlElement with a newly
			// built tree on every call, so nothing from an earlier render carries over.
			BuildDbConnectionErrorPage();
			
			return htmlString = base.GetHtmlString(rendermode);
		}
		
		// ====================================================================================================
		public bool IsReusable
		{
			// Not reusable: the base class keeps its own builder, which only accumulates output.
			get { return false; }
		}

		// ====================================================================================================
		public virtual void ProcessRequest(HttpContext context)
		{
			// Always renders in RenderMode.NormalWithValue, whatever the caller's context is.
			string htmlString = GetHtmlString(RenderMode.NormalWithValue);
			// The complete page is written with a single Write call as one string.
			context.Response.Write(htmlString);
		}
		//================================================================================
		private void BuildDbConnectionErrorPage()
		{
			// This local shadows the inherited htmlElement field of the same name. The tree is
			// assembled under the local and only published at the end through this.htmlElement.
			HtmlElement htmlElement = new HtmlElement();
			HeadElement head = new HeadElement();                                                                   

			#region Head                                                                                  
			//Meta tags
			MetaElement contenttype = new MetaElement() { ContentType = MetaContentType.charset };
			MetaElement robots = new MetaElement();
			robots.AddOrChangeAttributes("name", "robots");
			robots.AddOrChangeAttributes("content", "index,follow");

			//Css files
			LinkElement reset = new LinkElement();
			reset.AddOrChangeAttributes("rel", "stylesheet");
			reset.AddOrChangeAttributes("type", "text/css");
			reset.AddOrChangeAttributes("media", "screen");
			reset.AddOrChangeAttributes("href", CFrameworkResourceModule.GetUrl("resetcss_min.css", false));

			LinkElement thismin = new LinkElement();
			thismin.AddOrChangeAttributes("rel", "stylesheet");
			thismin.AddOrChangeAttributes("type", "text/css");
			thismin.AddOrChangeAttributes("media", "screen");
			thismin.AddOrChangeAttributes("href", CFrameworkResourceModule.GetUrl("dbConnectionError.css", false));

			//TitleTag
			TitleElement title = new TitleElement();
			title.elementValue = "Database Connection Error Page";

			// Head children go in this order: charset meta, robots meta, reset stylesheet, page
			// stylesheet, then title. The reset sheet comes before the page sheet so that the
			// page's rules come later in the cascade.
			head.AddElements(contenttype, robots, reset, thismin, title);
			#endregion Head                                                             

			#region Body
			BodyElement body = new BodyElement();
			DivElement divMain = new DivElement();
			divMain.AddOrChangeAttributes("id", "maindiv");
			FormElement form = new FormElement();
			// An empty action makes a browser submit the form back to the current URL.
			form.AddOrChangeAttributes("action", "");
			form.AddOrChangeAttributes("name", "DbConnError");
			form.AddOrChangeAttributes("method", "post");

			//Logo title div
          
			DivElement divFirstMaster = new DivElement();

			DivElement divCapt = new DivElement();
			divCapt.AddOrChangeAttributes("id", "loginbaslik");

			DivElement divImg = new DivElement();
			divImg.AddOrChangeAttributes("id", "logincaption");


			ImgElement imgLogo = new ImgElement();
			imgLogo.AddOrChangeAttributes("src", CFrameworkResourceModule.GetUrl("logo.png", false));
			imgLogo.AddOrChangeAttributes("alt", "Miderel Logo");

           
			divImg.AddElements(imgLogo);
			divCapt.AddElements(divImg);

			//div info
           
			DivElement divLoginInfo = new DivElement();
			divLoginInfo.AddOrChangeAttributes("id", "logininfo");
			divLoginInfo.AddOrChangeAttributes("width", "400px");

			ImgElement imgError = new ImgElement();
			imgError.AddOrChangeAttributes("src", CFrameworkResourceModule.GetUrl("error.png", false));
			imgError.AddOrChangeAttributes("alt", "");

			LabelElement lblDbConnectProblem = new LabelElement();
			lblDbConnectProblem.AddOrChangeAttributes("id", "dbConnectProblem");
            lblDbConnectProblem.AddOrChangeAttributes("lngkey", "<%dbConnectProblem%>");
			lblDbConnectProblem.elementValue = "Error establishing a database connection !";

			// The error icon comes first and the message label follows it inside the same info
			// div.
			divLoginInfo.AddElements(imgError, lblDbConnectProblem);
          
			BrElement brerr = new BrElement();


          
			DivElement divInfo = new DivElement();
			TableElement tableRecordInfo = new TableElement();
			//line 1
 			TableRowElement trLine1 = new TableRowElement();
			// Every text row starts with an empty cell 60px wide, which indents the label in the
			// second cell.
			TableCellElement tcDefaultColumn = new TableCellElement();
			tcDefaultColumn.AddOrChangeAttributes("width", "60px");
			TableCellElement tcEmptyCell = new TableCellElement();
			LabelElement lblPossReason = new LabelElement();
			lblPossReason.AddOrChangeAttributes("id", "reasons");
            lblPossReason.AddOrChangeAttributes("lngkey", "<%possiblereason%>");
            lblPossReason.elementValue = "Possible Reasons;";
			tcEmptyCell.AddElements(lblPossReason);
			trLine1.AddElements(tcDefaultColumn, tcEmptyCell);
			//line2
 			TableRowElement trLine2 = new TableRowElement();
			// Spacer row with a height of 10px and no cells, placed between the caption and the
			// first reason. trLine4 does the same job between the two reasons.
			trLine2.AddOrChangeAttributes("height", "10px");
			//line3
			TableRowElement trLine3 = new TableRowElement();
			TableCellElement tcDefaultColumn1 = new TableCellElement();
			tcDefaultColumn1.AddOrChangeAttributes("width", "60px");
			TableCellElement tcEmptyCell1 = new TableCellElement();
			LabelElement lblreason1 = new LabelElement();
			lblreason1.AddOrChangeAttributes("id", "reason2");
            lblreason1.AddOrChangeAttributes("lngkey", "<%reason1%>");
			lblreason1.elementValue = "1- Maintance can be done !";
			tcEmptyCell1.AddElements(lblreason1);
			trLine3.AddElements(tcDefaultColumn1, tcEmptyCell1);
			//line4
 			TableRowElement trLine4 = new TableRowElement();
			trLine4.AddOrChangeAttributes("height", "10px");
			//line5
			TableRowElement trLine5 = new TableRowElement();
			TableCellElement tcDefaultColumn2 = new TableCellElement();
			tcDefaultColumn2.AddOrChangeAttributes("width", "60px");
			TableCellElement tcEmptyCell2 = new TableCellElement();
			LabelElement lblreason2 = new LabelElement();
			lblreason2.AddOrChangeAttributes("id", "Label1");
            lblreason2.AddOrChangeAttributes("lngkey", "<%reason2%>");
			lblreason2.elementValue = "2- Technical problem available !";
			tcEmptyCell2.AddElements(lblreason2);
			trLine5.AddElements(tcDefaultColumn2, tcEmptyCell2);
			// Rows are appended in display order: caption, spacer, reason 1, spacer, reason 2.
			tableRecordInfo.AddElements(trLine1, trLine2, trLine3, trLine4, trLine5);
			divInfo.AddElements(tableRecordInfo);

			//contact info div
			DivElement divPleaseContact = new DivElement();
			divPleaseContact.AddOrChangeAttributes("id", "loginfooter");


			BrElement divcont = new BrElement();
			LabelElement lblPlzContact = new LabelElement();
			lblPlzContact.AddOrChangeAttributes("id", "pleasecontact");
            lblPlzContact.AddOrChangeAttributes("lngkey", "<%pleasecontact%>");
			lblPlzContact.elementValue = "Please contact our Support Team !";
			divPleaseContact.AddElements(divcont, lblPlzContact);


			BrElement brerr2 = new BrElement();

			// Builds the visible block from top to bottom: logo caption, error message with icon,
			// a line break, the reasons table, the contact footer and a trailing break.
			divFirstMaster.AddElements(divCapt, divLoginInfo, brerr, divInfo, divPleaseContact, brerr2);

			form.elementValue = "</form>";


			//add a copyright info
			DivElement divcoryright = new DivElement();
			divcoryright.AddOrChangeAttributes("id", "copyright");
			
			LabelElement lblCopyRight = new LabelElement();
			lblCopyRight.AddOrChangeAttributes("lngkey", "<%CopyRight%>");
			lblCopyRight.elementValue = "Copyright &copy Evnono Ltd.";
			
			divcoryright.AddElements(lblCopyRight);


			//add a version info
			DivElement divprogVersion = new DivElement();
			divprogVersion.AddOrChangeAttributes("id", "progversion");

			LabelElement lblRelase = new LabelElement();
			lblRelase.AddOrChangeAttributes("lngkey", "<%Release%>");
			lblRelase.elementValue = "Release:";

			LabelElement lblReleVer = new LabelElement();
			// This is the one label with multilngdisabled instead of a lngkey token, because its
			// value is a version string rather than display text.
			lblReleVer.AddOrChangeAttributes("multilngdisabled", "multilngdisabled");
			// Read at build time, so a new value assigned to VersionInfo shows up in the next
			// rendered page.
			lblReleVer.elementValue = VersionInfo;

			divprogVersion.AddElements(lblRelase);
			divprogVersion.AddElements(lblReleVer);

			//add into mainDiv
			divMain.AddElements(form, divFirstMaster, divcoryright, divprogVersion);
			body.AddElements(divMain);
			#endregion Body


			htmlElement.AddElements(head, body);
			// Publishes the finished tree to the inherited field that the base rendering reads.
			this.htmlElement = htmlElement;
		}
		#region Util Functions

		/// <summary>
		/// Adds nothing to the base rendering, so the output still comes entirely from the tree set
		/// in BuildDbConnectionErrorPage.
		/// </summary>
		public override void Render(StringBuilder strBuilder, RenderMode rendermode)
		{

			base.Render(strBuilder, rendermode);
		}

		#endregion Util Functions

		/// <summary>
		/// Public, static and mutable, so every instance shares this one value, which defaults to
		/// 1.0.0.0.
		/// </summary>
		public static string VersionInfo = "1.0.0.0";
		

	}
}
