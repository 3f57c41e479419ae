/*
 * Builds an "Authorize Error" HTML page as a tree of element objects and serves it as an HTTP
 * handler. ProcessRequest asks GetHtmlString for the page in NormalWithValue mode and writes the
 * text to the response. GetHtmlString first runs BuildAuthorizeErrorPage, which assembles head and
 * body and stores the root in the inherited htmlElement field, and only then calls the base
 * implementation. Each request builds a fresh tree that replaces the previous one. Render only
 * hands off to the base class.
 */
using System.Text;
using Framework.Project.Web.Mvc.Html;
using System.Web;
using System.Web.SessionState;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Bir sayfaya verilen yetki isteginin gerçeklesmemesi durumunda asagidaki sayfa olusturulup gösterilmelidir !
    /// </summary>
    public class CAuthorizeErrorPage : CConstantPageBase, IRequiresSessionState, IHttpHandler
    {
        #region data
        /// <summary>
        /// Holds the section label for this page; the constructor copies it into the inherited
        /// SectionName.
        /// </summary>
        private string sectionName = ConstantPageLabels.SectionName_AuthorizeErrorPage;
        #endregion data
        public CAuthorizeErrorPage()
        {
            // Field initializers run before the constructor body, so sectionName already holds the
            // label here.
            SectionName = sectionName;
        }
        public override string GetHtmlString(RenderMode rendermode)
        {
            string result = "";
            // Building must come before the base call so the htmlElement field it sets is in place
            // when the base implementation runs.
            BuildAuthorizeErrorPage();
            result = base.GetHtmlString(rendermode);
            return result;
        }

        #region IHttpHandler Members

        /// <summary>
        /// Not reusable: the base class keeps its own builder, which only accumulates output.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }

        public virtual void ProcessRequest(HttpContext context)
        {
            // The rendered text goes to the response unchanged, with nothing added before or after
            // it.
            string result = GetHtmlString(RenderMode.NormalWithValue);
            context.Response.Write(result);
        }
        #endregion IHttpHandler Members

        #region MethodsForBuildAuthorizeErrorPage
        private void BuildAuthorizeErrorPage()
        {
            // Root of the page tree; head and body are attached to it at the end of the method.
            HtmlElement htmlElement = new HtmlElement();


            HeadElement headElement = new HeadElement();


            //Meta Elements
            MetaElement headMetaElement1 = new MetaElement();
            headMetaElement1.ContentType = MetaContentType.charset;

            MetaElement headMetaElement2 = new MetaElement();
            // The robots meta tag is a name/content pair, both taken from shared constants.
            headMetaElement2.AddOrChangeAttributes(CCommonStr.MetaAttribute_name, CCommonStr.MetaAttributeValue_robots);
            headMetaElement2.AddOrChangeAttributes(CCommonStr.MetaAttribute_content, CCommonStr.MetaAttributeValue_indexfollow);

            //Link Elements
            LinkElement headLinkElement1 = new LinkElement();
            headLinkElement1.AddOrChangeAttributes(CCommonStr.LinkAttribute_rel, CCommonStr.LinkAttributeVal_rel_stylesheet);
            headLinkElement1.AddOrChangeAttributes(CCommonStr.LinkAttribute_type, CCommonStr.LinkAttributeVal_type_textcss);
            headLinkElement1.AddOrChangeAttributes(CCommonStr.LinkAttribute_media, CCommonStr.LinkAttributeVal_media_screen);
            // The stylesheet address is resolved through the framework resource module rather than
            // written as a fixed path.
            headLinkElement1.AddOrChangeAttributes(CCommonStr.LinkAttribute_href, CFrameworkResourceModule.GetUrl(FrameworkCssJsResourceNames.resetcss_min, false));

            LinkElement headLinkElement2 = new LinkElement();
            headLinkElement2.AddOrChangeAttributes(CCommonStr.LinkAttribute_rel, CCommonStr.LinkAttributeVal_rel_stylesheet);
            headLinkElement2.AddOrChangeAttributes(CCommonStr.LinkAttribute_type, CCommonStr.LinkAttributeVal_type_textcss);
            headLinkElement2.AddOrChangeAttributes(CCommonStr.LinkAttribute_media, CCommonStr.LinkAttributeVal_media_screen);
            // Same link settings as the first stylesheet, but pointing at the page's own
            // authorize-error stylesheet resource.
            headLinkElement2.AddOrChangeAttributes(CCommonStr.LinkAttribute_href, CFrameworkResourceModule.GetUrl(FrameworkCssJsResourceNames.authorizeError, false));

            //<title>
            TitleElement headTitleElement = new TitleElement();
            headTitleElement.elementValue = "Page Not Found !";


            //Head element'ine elementler ekleniyor !
            headElement.AddElements(new BaseElementWithAttribute[] { headMetaElement1, headMetaElement2, headLinkElement1, headLinkElement2, headTitleElement });


            //Body Elementleri
            BodyElement bodyElement = new BodyElement();

            //maindiv
            DivElement mainDivElement = new DivElement();
            mainDivElement.AddOrChangeAttributes(CCommonStr.DivAttribute_id, "maindiv");


            //loginContainer
            DivElement loginContainerDivElement = new DivElement();
            //loginbaslik
            DivElement loginbaslikDivElement = new DivElement();

            // Heading block; it wraps the caption div, which in turn holds only the logo image.
            loginbaslikDivElement.AddOrChangeAttributes(CCommonStr.DivAttribute_id, "loginbaslik");

            //logincaption
            DivElement logincaptionDivElement = new DivElement();
            logincaptionDivElement.AddOrChangeAttributes(CCommonStr.DivAttribute_id, "logincaption");

            // <img src="../Images/logo.png" alt="Hugo Logo" />
            ImgElement logoImgElement = new ImgElement();
            // The logo address comes from the resource module, and its alt text comes from a
            // shared constant.
            logoImgElement.AddOrChangeAttributes(CCommonStr.ImageAttribute_src, CFrameworkResourceModule.GetUrl(FrameworkCssJsResourceNames.logoPng, false));
            logoImgElement.AddOrChangeAttributes(CCommonStr.ImgAttribute_alt, CCommonStr.ImgAttributeVal_HugoLogo);
            logincaptionDivElement.AddElements(new BaseElementWithAttribute[] { logoImgElement });

            loginbaslikDivElement.AddElements(new BaseElementWithAttribute[] { logincaptionDivElement });


            //BrElement1
            BrElement brElement1 = new BrElement();


            //LoginInfo
            DivElement logininfoDivElement = new DivElement();
            logininfoDivElement.AddOrChangeAttributes(CCommonStr.DivAttribute_id, "logininfo");
            // Fixes the info block at 400px wide through a width attribute.
            logininfoDivElement.AddOrChangeAttributes(CCommonStr.DivAttribute_width, "400px");

            //AuthorizeIcon
            ImgElement authorizeImage = new ImgElement();
            // The div id constant is reused as the id attribute key on this image element.
            authorizeImage.AddOrChangeAttributes(CCommonStr.DivAttribute_id, "authorizeimg");
            authorizeImage.AddOrChangeAttributes(CCommonStr.ImageAttribute_src, CFrameworkResourceModule.GetUrl(FrameworkCssJsResourceNames.authorizeErrorPng, false));
            // The alt text is set to an empty string.
            authorizeImage.AddOrChangeAttributes(CCommonStr.ImgAttribute_alt, "");

            //mainmessage
            LabelElement mainmessage = new LabelElement();
            mainmessage.AddOrChangeAttributes(CCommonStr.DivAttribute_id, "mainmessage");
            // Shown next to the authorize icon inside the info block.
            mainmessage.elementValue = "Authorize Error !";

            logininfoDivElement.AddElements(new BaseElementWithAttribute[] { authorizeImage, mainmessage });

            //brElement2
            BrElement brElement2 = new BrElement();


            //ikinci bölüm
            DivElement bolumDivElement = new DivElement();

            //ikinci bölüm icindeki tablo
            TableElement tablo = new TableElement();

            //ilk satir
            TableRowElement row1 = new TableRowElement();

            //ilk satirin ilk kolonu
            TableCellElement row1col1 = new TableCellElement();
            // This first cell gets a 60px width and no content, so the message in the second cell
            // starts 60px in.
            row1col1.AddOrChangeAttributes(CCommonStr.DivAttribute_width, "60px");


            //ilk satirin ikinci kolonu
            TableCellElement row1col2 = new TableCellElement();

            LabelElement label = new LabelElement();
            label.AddOrChangeAttributes(CCommonStr.DivAttribute_id, "authorizemessage");
            // The text id "authorizemessage" is set on the label that holds the message.
            label.elementValue = "You Are Not Authorized to View This Page !";

            row1col2.AddElements(new BaseElementWithAttribute[] { label });


            row1.AddElements(new BaseElementWithAttribute[] { row1col1, row1col2 });


            //Satirda bos durmasin diye...
            TableRowElement row3 = new TableRowElement();
            // A spacer row with a 10px height and no cells, placed below the message row.
            row3.AddOrChangeAttributes(CCommonStr.DivAttribute_height, "10px");

            tablo.AddElements(new BaseElementWithAttribute[] { row1, row3 });

            bolumDivElement.AddElements(new BaseElementWithAttribute[] { tablo });

            //loginfooter
            DivElement loginfooterDivElement = new DivElement();
            // Footer block; its only child is a line break.
            loginfooterDivElement.AddOrChangeAttributes(CCommonStr.DivAttribute_id, "loginfooter");

            BrElement brElement3 = new BrElement();

            loginfooterDivElement.AddElements(new BaseElementWithAttribute[] { brElement3 });

            // This child order is the order in which the blocks appear inside the container.
            loginContainerDivElement.AddElements(new BaseElementWithAttribute[] { loginbaslikDivElement,
                                                                                             brElement1,
                                                                                             logininfoDivElement,
                                                                                             brElement2,
                                                                                             bolumDivElement,
                                                                                             loginfooterDivElement });

            DivElement copyrightDivElement = new DivElement();
            copyrightDivElement.AddOrChangeAttributes(CCommonStr.DivAttribute_id, "copyright");

            LabelElement label1 = new LabelElement();
            label1.AddOrChangeAttributes(CCommonStr.DivAttribute_lngkey, CLanguageKeys.CopyRight);
            label1.elementValue = CLanguageKeys.CopyRight;

            copyrightDivElement.AddElements(new BaseElementWithAttribute[] { label1 });



            DivElement progversiondivElement = new DivElement();
            progversiondivElement.AddOrChangeAttributes(CCommonStr.DivAttribute_id, "progversion");

            LabelElement label2 = new LabelElement();
            label2.AddOrChangeAttributes(CCommonStr.DivAttribute_lngkey, CLanguageKeys.Release);
            // The label text is the release key, then ": ", then the resource value; for a
            // resource value X the text reads key + ": X".
            label2.elementValue = CLanguageKeys.Release + ": " + new CResourceProvider<CProjectAssemblyInfo>().GetResource(CResourceProviderStr.ReleaseModuleName);

            progversiondivElement.AddElements(new BaseElementWithAttribute[] { label2 });


            mainDivElement.AddElements(new BaseElementWithAttribute[] { loginContainerDivElement, 
                                                                                    copyrightDivElement,
                                                                                    progversiondivElement });


            bodyElement.AddElements(new BaseElementWithAttribute[] { mainDivElement });

            htmlElement.AddElements(new BaseElementWithAttribute[] { headElement, bodyElement });

            // Replaces any tree left by an earlier call with the one built here.
            this.htmlElement = htmlElement;
        }
        #endregion MethodsForBuildAuthorizeErrorPage

        public override void Render(StringBuilder strBuilder, RenderMode rendermode)
        {
            // Adds no output of its own and only delegates to the base Render.
            base.Render(strBuilder, rendermode);
            return;
        }
    }
}
