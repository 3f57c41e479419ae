using System;
using System.Web;
using System.Text;
using Framework.Project.Web.Mvc.Html;
using System.Web.Routing;
using System.Web.SessionState;

namespace Framework.Project.Web.Mvc {
    public class CPageNotFoundPage: CConstantPageBase {
        /// <summary>
        /// Assigned to SectionName in the constructor, so the base translation looks up only this
        /// page's labels.
        /// </summary>
        string sectionName = ConstantPageLabels.SectionName_PageNotFoundPage;
        /// <summary>
        /// Static, so changing it changes the release text shown on every instance.
        /// </summary>
        public static String VersionInfo = "1.0.0.0";
        public CPageNotFoundPage() : base() {
            SectionName = sectionName;
        }

        public override String GetHtmlString(RenderMode rendermode) {
            string htmlOutput = "";
            // The tree must be assigned before the base runs; otherwise the base would create and
            // render an empty default root element.
            BuildDbConnectionErrorPage();
            htmlIsMinify = false;
            // Set before the base call, so the doctype it creates uses this version, provided no
            // doctype was created earlier.
            htmlVersion = HtmlVersion.XHtml_v1;
            htmlOutput = base.GetHtmlString(rendermode);
            return htmlOutput;
        }

        void BuildDbConnectionErrorPage() {
            HtmlElement htmlElement = new HtmlElement();
            HeadElement headelement = new HeadElement();

            MetaElement metaElement1 = new MetaElement() { ContentType = MetaContentType.charset };
            MetaElement metaElement2 = new MetaElement();
            metaElement2.AddOrChangeAttributes("name", "robots");
            metaElement2.AddOrChangeAttributes("content", "index,follow");

            LinkElement linkeElement1 = new LinkElement();
            linkeElement1.AddOrChangeAttributes("rel", "stylesheet");
            linkeElement1.AddOrChangeAttributes("type", "text/css");
            linkeElement1.AddOrChangeAttributes("media", "screen");
            // Stylesheet and image URLs all come from CFrameworkResourceModule.GetUrl, called with
            // false each time.
            linkeElement1.AddOrChangeAttributes("href", CFrameworkResourceModule.GetUrl("resetcss_min.css", false));

            LinkElement linkeElement2 = new LinkElement();
            linkeElement2.AddOrChangeAttributes("rel", "stylesheet");
            linkeElement2.AddOrChangeAttributes("type", "text/css");
            linkeElement2.AddOrChangeAttributes("media", "screen");
            linkeElement2.AddOrChangeAttributes("href", CFrameworkResourceModule.GetUrl("PageNotFoundcss.css", false));


            TitleElement titleElement = new TitleElement();
            titleElement.elementValue = "Page Not Found !";

            headelement.AddElements(new BaseElementWithAttribute[] { metaElement1, metaElement2, linkeElement1, linkeElement2, titleElement });

            BodyElement bodyElement = new BodyElement();

            DivElement divElement1 = new DivElement();
            divElement1.AddOrChangeAttributes("id", "maindiv");
            
            DivElement divElement2 = new DivElement();

            DivElement divElement3 = new DivElement();
            divElement3.AddOrChangeAttributes("id", "loginbaslik");

            DivElement divElement4 = new DivElement();
            divElement4.AddOrChangeAttributes("id", "logincaption");

            ImgElement imgElement1 = new ImgElement();
            imgElement1.AddOrChangeAttributes("src", CFrameworkResourceModule.GetUrl("logo.png", false));

            imgElement1.AddOrChangeAttributes("alt", "Hugo Logo");

            divElement4.AddElements(new BaseElementWithAttribute[] { imgElement1 });
            divElement3.AddElements(new BaseElementWithAttribute[] { divElement4 });

            BrElement brElement1 = new BrElement();

            DivElement divElement5 = new DivElement();
            divElement5.AddOrChangeAttributes("id", "logininfo");
            divElement5.AddOrChangeAttributes("width", "400px");

            ImgElement imgElement2 = new ImgElement();
            imgElement2.AddOrChangeAttributes("src", CFrameworkResourceModule.GetUrl("PageNotFound.png", false));
            imgElement2.AddOrChangeAttributes("alt", "");

            LabelElement labelElement1 = new LabelElement();
            labelElement1.AddOrChangeAttributes("id", "dbConnectProblem");
            labelElement1.AddOrChangeAttributes("lngkey", "<%pagenotfound%>");
            // Base translation matches this visible text in the rendered HTML, and the title holds
            // the same text, so one label row translates both.
            labelElement1.elementValue = "Page Not Found !";

            divElement5.AddElements(new BaseElementWithAttribute[] { imgElement2, labelElement1 });
            BrElement brElement2 = new BrElement();
            DivElement divElement6 = new DivElement();
            TableElement tableElement = new TableElement();
            TableRowElement tableRowElement = new TableRowElement();
            TableCellElement tableCellElement1 = new TableCellElement();

            tableCellElement1.AddOrChangeAttributes("width", "60px");

            TableCellElement tableCellElement2 = new TableCellElement();

            LabelElement labelElement2 = new LabelElement();
            labelElement2.AddOrChangeAttributes("id", "reasons");
            labelElement2.AddOrChangeAttributes("lngkey", "<%pagenotfoundmsg%>");
            labelElement2.elementValue = "We're sorry! This page is not available.";

            tableCellElement2.AddElements(new BaseElementWithAttribute[] { labelElement2 });

            tableRowElement.AddElements(new BaseElementWithAttribute[] { tableCellElement1, tableCellElement2 });

            TableRowElement tableRowElement2 = new TableRowElement();
            tableRowElement2.AddOrChangeAttributes("height", "10px");
            tableElement.AddElements(new BaseElementWithAttribute[] { tableRowElement, tableRowElement2 });
            divElement6.AddElements(new BaseElementWithAttribute[] { tableElement });
            DivElement divElement7 = new DivElement();
            divElement7.AddOrChangeAttributes("id", "loginfooter");

            BrElement brElement3 = new BrElement();
            divElement7.AddElements(new BaseElementWithAttribute[] { brElement3 });
            // Children render in the order given here, so this list fixes the vertical order of
            // the content.
            divElement2.AddElements(new BaseElementWithAttribute[] { divElement3, brElement1, divElement5, brElement2, divElement6, divElement7 });

            DivElement divElement8 = new DivElement();

            divElement8.AddOrChangeAttributes("id", "copyright");

            LabelElement labelElement3 = new LabelElement();
            labelElement3.AddOrChangeAttributes("lngkey", "<%CopyRight%>");
            labelElement3.elementValue = "Copyright &copy Evnono Ltd.";

            divElement8.AddElements(new BaseElementWithAttribute[] { labelElement3 });

            DivElement divElement9 = new DivElement();

            divElement9.AddOrChangeAttributes("id", "progversion");
            
            LabelElement labelElement4 = new LabelElement();
            labelElement4.AddOrChangeAttributes("lngkey", "<%Release%>");
            labelElement4.elementValue = "Release:";

            LabelElement labelElement6 = new LabelElement();
            // The base translation works on the whole string and does not check this attribute.
            labelElement6.AddOrChangeAttributes("multilngdisabled", "multilngdisabled");
            labelElement6.elementValue = VersionInfo;

            divElement9.AddElements(new BaseElementWithAttribute[] { labelElement4 });
            divElement9.AddElements(new BaseElementWithAttribute[] { labelElement6 });

            divElement1.AddElements(new BaseElementWithAttribute[] { divElement2, divElement8, divElement9 });

            bodyElement.AddElements(new BaseElementWithAttribute[] { divElement1 });

            htmlElement.AddElements(new BaseElementWithAttribute[] { headelement, bodyElement });
            this.htmlElement = htmlElement;
        }

        public override void Render(StringBuilder strBuilder, RenderMode rendermode) {
            base.Render(strBuilder, rendermode);
        }
    }
}
