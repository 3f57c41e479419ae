/*
 * Builds the markup for one tag from a tag name and an inner value. GetHtmlString checks the name,
 * gets a format string from the virtual GetTagFormat according to the RenderMode, and fills it
 * with string.Format under the invariant culture. Render appends that result to a caller's
 * StringBuilder. Derived elements set elementName in their constructors and override GetTagFormat
 * or GetHtmlString to change the shape of the output.
 */
using System;
using System.Linq;
using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    public class BaseElement : IDisposable,IBaseElement
    {
        #region Public Property

        public HtmlVersion htmlVersion
        {
            get { return _htmlVersion; }
            set { _htmlVersion = value; }
        }
        public string elementName
        {
            get { return _elementName; }
            set { _elementName = value; }
        }
        public string elementValue
        {
            get { return _elementValue; }
            set { _elementValue = value; }
        }
        #endregion

        #region Private Constant
        
        /// <summary>
        /// {0} is the tag name in all four formats; only the paired one also takes {1}, the inner
        /// value, which is inserted without any HTML encoding.
        /// </summary>
        private const string StartTagFormat = "<{0}>";
        private const string EndTagFormat = "</{0}>";
        private const string SelfClosingFormat = "<{0} />";
        private const string StartAndEndTagFormatWithValue = "<{0}>{1}</{0}>";
        #endregion

        #region Private Field
        private HtmlVersion _htmlversion = HtmlVersion.XHtml_v1;
        private HtmlVersion _htmlVersion = HtmlVersion.XHtml_v1;
        private string _elementName = "";
        private string _elementValue = "";
        #endregion

        #region Protected Method
        /// <summary>
        /// Maps each of the four modes to its format and any other mode to an empty string.
        /// GetHtmlString calls this only from inside its own matching cases.
        /// </summary>
        protected virtual string GetTagFormat(RenderMode renderMode) {
            string stringFormat = "";
            switch (renderMode)
            {
                case RenderMode.Starting:
                    stringFormat = StartTagFormat;
                    break;
                case RenderMode.Ended:
                    stringFormat = EndTagFormat;
                    break;
                case RenderMode.NormalWithValue:
                    stringFormat = StartAndEndTagFormatWithValue;
                    break;
                case RenderMode.SelfClosing:
                    stringFormat = SelfClosingFormat;
                    break;
            }
            return stringFormat;
        }
        #endregion
        #region Public Method
        /// <summary>
        /// Example with name "p" and value "Hi": Starting gives "&lt;p&gt;", Ended "&lt;/p&gt;",
        /// NormalWithValue "&lt;p&gt;Hi&lt;/p&gt;" and SelfClosing "&lt;p /&gt;"; a mode outside
        /// these four returns an empty string.
        /// </summary>
        public virtual string GetHtmlString(RenderMode rendermode)
        {
            // A null or empty tag name throws a plain System.Exception before anything is
            // formatted.
            if (string.IsNullOrEmpty(this._elementName))
                throw new Exception("Element Name Not Exist !!!");
            // In paired mode an empty value is replaced by a single space and stored back in the
            // field, so "p" renders "<p> </p>" and later calls keep the space.
            if ((RenderMode.NormalWithValue == rendermode) && (string.IsNullOrEmpty(this._elementValue)))
                this._elementValue = " ";
            var htmlStr = "";
            switch (rendermode)
            {
                case RenderMode.Starting:
                    htmlStr = string.Format(System.Globalization.CultureInfo.InvariantCulture
                        , this.GetTagFormat(rendermode), this._elementName);
                    break;
                case RenderMode.Ended:
                    htmlStr = string.Format(System.Globalization.CultureInfo.InvariantCulture, this.GetTagFormat(rendermode), this._elementName);
                    break;
                case RenderMode.NormalWithValue:
                    htmlStr = string.Format(System.Globalization.CultureInfo.InvariantCulture, this.GetTagFormat(rendermode), this._elementName, this._elementValue);
                    break;
                case RenderMode.SelfClosing:
                    htmlStr = string.Format(System.Globalization.CultureInfo.InvariantCulture, this.GetTagFormat(rendermode), this._elementName, string.Empty);
                    break;
            }
            return htmlStr;
        }

        public virtual void Render(StringBuilder strBuilder,RenderMode rendermode)
        {
            if (string.IsNullOrEmpty(this._elementName))
                throw new Exception("Element Name Not Exist !!!");
            if ((RenderMode.NormalWithValue == rendermode) && (string.IsNullOrEmpty(this._elementValue)))
                this._elementValue = "";
            // With a null builder nothing is appended and GetHtmlString is not called, though the
            // name check above still throws.
            if (strBuilder != null)
                strBuilder.Append(this.GetHtmlString(rendermode));
        }
        #endregion

        public void Dispose()
        {
        }

        public void SetHtmlVersion(HtmlVersion htmlversion)
        {
            _htmlversion = htmlversion;
        }
    }

}
