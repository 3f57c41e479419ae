/*
 * Turns a tree of HTML elements into markup. Each node keeps a tag name, a text value, an
 * attribute dictionary and a child list, and GetHtmlString fills a format string chosen by
 * RenderMode with them. Render appends that string to a shared StringBuilder, after a line break
 * and the node's indentation unless minify is on. Children are emitted through
 * GetControlListHtmlString, which first copies the parent's minify flag and HTML version onto each
 * child. Indentation is held in the mutable _lineSpace buffer, which grows by two spaces on every
 * child-list pass, so rendering the same tree twice indents it deeper.
 */
using System;
using System.Globalization;
using System.Net;
using System.Text;
using System.Collections.Generic;

using Framework.Project.Web.Mvc.Html;


namespace Framework.Project.Web.Mvc.Html
{
    public class BaseElementWithAttribute : IDisposable, IBaseElement
    {
        #region "Variables And Constant"

        public const string TwoLineChar = "  ";
        /// <summary>
        /// The leading space lets several attributes be concatenated straight after the tag name.
        /// </summary>
        private const string AttributeFormat  = " {0}=\"{1}\"";
        public const string StartTagFormat = "<{0}{1}>";
        /// <summary>
        /// {1} receives the child markup, so Ended mode writes the children and then the closing
        /// tag.
        /// </summary>
        public const string EndTagFormat   = "{1}</{0}>";
        private const string SelfClosingFormat = "<{0}{1}{2} />";
        /// <summary>
        /// {2} is the text value and {3} the child markup; this format is used only when the child
        /// markup is empty, so {3} adds nothing.
        /// </summary>
        private const string StartAndEndTagFormatWithValue = "<{0}{1}>{2}{3}</{0}>";
        /// <summary>
        /// {4} is a line break plus indentation placed before the closing tag so that it lines up
        /// with the opening line; {2} and {3} swap according to ValueFirst.
        /// </summary>
        private const string StartAndEndTagFormatWithValueWithSubElement = "<{0}{1}>{2}{3}{4}</{0}>"; 

        private string _elementName = "";
        private string _elementValue = "";
        private bool _htmlIsMinify = false;

        private HtmlVersion _htmlVersion;
        private IDictionary<String, String> _attributes; 
        private IList<BaseElementWithAttribute> _controlList;
        /// <summary>
        /// Set by AddElements; no rendering path here reads it.
        /// </summary>
        private BaseElementWithAttribute _owner = null;
        protected StringBuilder _lineSpace = null;
        /// <summary>
        /// When the element has children, true writes the text value before the child markup and
        /// false writes it after.
        /// </summary>
        private bool _valueFirst = true; 
 
        #endregion

        #region "Constructors And Destructors" 

        public BaseElementWithAttribute()
        {
            _attributes      = new Dictionary<string, string>();
            _controlList     = new List<BaseElementWithAttribute>();
            _htmlVersion     = HtmlVersion.XHtml_v1;
            _lineSpace       = new StringBuilder();
        }

        #endregion

        #region "Others" 
        
        /// <summary>
        /// Modes without a case, such as SubElements, get an empty format; BrElement overrides this
        /// to pick by HTML version instead.
        /// </summary>
        protected virtual string GetTagFormat( RenderMode renderMode ) {

            string format = "";

            switch ( renderMode ) 
            {
               case RenderMode.Starting:
                    format = StartTagFormat;
                    break;
               case RenderMode.Ended:
                    format = EndTagFormat;
                    break;
               case RenderMode.NormalWithValue:
                    format = StartAndEndTagFormatWithValue;
                    break;
               case RenderMode.SelfClosing:
                    format = SelfClosingFormat;
                    break;
               default:
                    break;     
            }

            return format;
        }

        private string GetAttributesString()
        {
            var attributeString = new StringBuilder();

            // Entries with a null or empty value are skipped, so setting an attribute to empty
            // hides it. Values are HTML-encoded, keys are written as given, and the order is the
            // dictionary's enumeration order.
            foreach (var attr in _attributes){
                if(!String.IsNullOrEmpty(attr.Value))
                { 
                    attributeString.AppendFormat(CultureInfo.InvariantCulture, AttributeFormat, attr.Key, WebUtility.HtmlEncode(attr.Value));
                }
            }

            var result = attributeString.ToString();
            attributeString = null;
            return result;
        }

        private string GetControlListHtmlString() {

            var htmlString = new StringBuilder();
            // Runs on every call, even with no children. This is how the indent grows one level
            // for the children, and also why it keeps growing across repeated renders.
            _lineSpace.Append(TwoLineChar);

            if (_controlList.Count > 0) 
            {
                for (int i = 0; i < _controlList.Count; i++)
                {
                    // The parent's settings overwrite whatever was set on the child directly, on
                    // every render.
                    _controlList [ i ]._htmlIsMinify = this._htmlIsMinify;
                    _controlList [ i ]._htmlVersion = this._htmlVersion;

                    if (_htmlIsMinify)
                    {
                        htmlString.Append ( _controlList [ i ] . GetHtmlString ( RenderMode.NormalWithValue ) );
                    }
                    else { 
                        // Example: a root with an empty buffer holds two spaces after the append
                        // above. Each child gets those two appended, then adds two more in its own
                        // child pass, so grandchildren start at four.
                        _controlList [ i ]._lineSpace.Append ( _lineSpace.ToString() );
                        _controlList[ i ] . Render ( htmlString, RenderMode . NormalWithValue );
                    }
               }
           }
           
           var result = htmlString.ToString();
           htmlString = null;
           return result;
       } 
 
       #endregion

       #region "OutPut Html Element" 
       
       public virtual string GetHtmlString( RenderMode rendermode ) 
       {
            // Throws a plain Exception when no tag name has been set; Render makes the same check.
            if (String.IsNullOrEmpty(_elementName))
                throw new Exception("Element Name Not Exist !!!");

            if (rendermode == RenderMode.NormalWithValue && String.IsNullOrEmpty(_elementValue))
            {
                // An empty title gets a single space as its value, so it renders as <title>
                // </title>; the change is stored and persists.
                if (_elementName == "title")
                    _elementValue = " ";
            }

            String output = "";

            switch (rendermode)
            {
                case RenderMode.Starting:
                     // Starting writes indentation, the open tag and attributes, but no children.
                     // Ended writes indentation, the child markup and the closing tag, so a
                     // Starting/Ended pair brackets the children.
                     output = string.Format(System.Globalization.CultureInfo.InvariantCulture, _lineSpace.ToString() + GetTagFormat(rendermode), _elementName, GetAttributesString());
                     break;
                case RenderMode.Ended:
                     output = string.Format(System.Globalization.CultureInfo.InvariantCulture, _lineSpace.ToString() + GetTagFormat(rendermode), _elementName, GetControlListHtmlString());
                     break;
                case RenderMode.NormalWithValue:
                     var subElementVal = GetControlListHtmlString();
                     if (subElementVal == "") 
                         output = string.Format(CultureInfo.InvariantCulture, GetTagFormat(rendermode), _elementName, GetAttributesString(), _elementValue, subElementVal);
                     else     
                     {
                          // The child pass just above added two spaces, so removing two is in
                          // range. Example: a buffer of four spaces yields a line break plus two
                          // spaces before the closing tag, one level left of the children.
                          var lineSpace = (_htmlIsMinify) ? "" : "\r\n" + _lineSpace.ToString().Remove(0, TwoLineChar.Length);

                          if (_valueFirst)
                              output = string.Format(CultureInfo.InvariantCulture, StartAndEndTagFormatWithValueWithSubElement, _elementName, GetAttributesString(), _elementValue, subElementVal, lineSpace);
                          else
                              output = string.Format(CultureInfo.InvariantCulture, StartAndEndTagFormatWithValueWithSubElement, _elementName, GetAttributesString(), subElementVal, _elementValue, lineSpace);
                      } 
                      break;
                case RenderMode.SelfClosing:
                      // The text value becomes an encoded value attribute, e.g. value x gives
                      // <input type="text" value="x"  />; an empty value adds nothing.
                      output = string.Format(CultureInfo.InvariantCulture, GetTagFormat(rendermode), _elementName, GetAttributesString(), (String.IsNullOrEmpty(_elementValue)) ? "" : " " +  "value=\"" + WebUtility.HtmlEncode(_elementValue) + "\" " );
                      break;
                // Returns only the children's markup, without this element's own tags.
                case RenderMode.SubElements:
                      output = GetControlListHtmlString();
                      break;
                default:
                      break;
            }

            return output;
       }
       
       public virtual void Render(StringBuilder strBuilder, RenderMode rendermode ) {

            if (String.IsNullOrEmpty(_elementName))
                  throw new Exception("Element Name Not Exist !!!");

            if ( rendermode == RenderMode.NormalWithValue && String.IsNullOrEmpty(_elementValue))
            {
                 if (_elementName == "title" )
                       _elementValue = " ";
            }

            // A null builder produces no output, though the name check and the title adjustment
            // above still run.
            if ( strBuilder != null ) { 

               if (_htmlIsMinify)
                    strBuilder.Append ( GetHtmlString( rendermode ) );
               else
               {
                    strBuilder.AppendLine("");
                    strBuilder.Append( _lineSpace.ToString() + GetHtmlString( rendermode ) ); 
               }
           }
       } 
       
       #endregion

       #region "Get And Set Property" 
       
       public HtmlVersion htmlVersion {
               get { return _htmlVersion; }
               set { _htmlVersion = value; }      
       } 
 
       public string elementName {
               get { return _elementName; }
               set { _elementName = value; }
       }

       public string elementValue {
               get { return _elementValue; }
               set { _elementValue = value; }
       }
 
       public IDictionary<String, String> Attributes  {
               get { return _attributes; }
               set { _attributes = value; }
        }

        public IList<BaseElementWithAttribute> ControlList {
               get { return _controlList; }
               set { _controlList = value; }        
        }
 
       #endregion
 
       #region "Public"
       
       public void AddOrChangeAttributes(String key , string value  )
       {
             if (String.IsNullOrEmpty(key ))
                   throw new Exception("Attribute Key Not Exists !");

             // Existing keys are overwritten, so the last value written for a key wins.
             if (!_attributes.ContainsKey(key))
                   _attributes.Add(key, value);
             else
                 _attributes [ key ] = value;            
       }
 
       /// <summary>
       /// Appends the given elements in order, marks this element as their owner, and returns this
       /// element so calls can be chained.
       /// </summary>
       public BaseElementWithAttribute AddElements( params BaseElementWithAttribute[] elementList ) 
       {
              foreach (BaseElementWithAttribute element in elementList )
              {
                   _controlList.Add ( element );
                   element.Owner = this;
              }
              return this;
       }
 
       /// <summary>
       /// Empties and drops the attribute dictionary, child list and indent buffer. The children
       /// themselves are not disposed, and any render afterwards fails on the null fields.
       /// </summary>
       public virtual void Dispose()
       {
            if (_attributes != null) 
            {
                 _attributes . Clear (  );
                 _attributes = null;
            }

           if (_controlList != null) 
           {
                _controlList . Clear ( );
                _controlList = null;
           }

           if (_lineSpace != null) 
           {
               _lineSpace.Clear();
               _lineSpace = null;
           }
      } 
 
       public bool HtmlIsMinify
       {
           get { return _htmlIsMinify; }
           set { _htmlIsMinify = value; }
       }
 
        public void SetHtmlVersion( HtmlVersion htmlversion )
        {
            _htmlVersion = htmlversion ;
        }

        public BaseElementWithAttribute Owner
       {
           get { return _owner; }
           set { _owner = value; }
       }

        public bool ValueFirst
       {
           get { return _valueFirst; }
           set { _valueFirst = value; }
       }
      #endregion
   }
 }
