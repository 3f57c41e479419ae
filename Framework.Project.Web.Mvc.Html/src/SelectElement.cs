/*
 * Renders a select tag whose body is built from its OptionList. Each GetHtmlString call renders
 * every option into one string, stores it as elementValue and adds name, disabled, multiple and
 * size attributes from the properties. It then formats with its own three-line template in
 * NormalWithValue mode, whatever mode is passed.
 */
using System.Collections.Generic;
using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    public class SelectElement : DivElement
    {
        /// <summary>
        /// This property has only a getter; callers add or remove OptionElement items on the list,
        /// which the constructor creates empty.
        /// </summary>
        public List<OptionElement> OptionList
        {
            get { return _optionList; }            
        }
        public string NameAttribute
        {
            get { return _nameAttr; }
            set { _nameAttr = value; }
        }
        public bool Disabled
        {
            get { return _disabled; }
            set { _disabled = value; }
        }
        public bool MultiSelect
        {
            get { return _multiSelect; }
            set { _multiSelect = value; }
        }
        public int ShowItemCount
        {
            get { return _showItemCount; }
            set { _showItemCount = value; }
        }
        private const string nameAttrKeyword = "name";
        private const string disabledKeyword = "disabled";
        private const string multipleKeyword = "multiple";
        private const string sizeKeyword = "size";

        private string _nameAttr = "";
        private bool _disabled = false;
        private bool _multiSelect = false;
        private int _showItemCount = 1;
        private List<OptionElement> _optionList;
        public SelectElement()
            : base()
        {
            this.elementName = "select";
            this._optionList = new List<OptionElement>();
        }
        /// <summary>
        /// Each option renders itself with its default mode into one shared builder, in list order;
        /// an empty list gives an empty string.
        /// </summary>
        private string GetOptionTags()
        {
            string htmstr = "";
            StringBuilder strBuilder =
                new StringBuilder();
            foreach (var optElemt in this._optionList)
            {
                optElemt.Render(strBuilder);
            }
            htmstr = strBuilder.ToString();
            strBuilder = null;
            return htmstr;
        }
        /// <summary>
        /// The mode is ignored: the opening tag, the {2} slot indented two spaces and the closing
        /// tag always go on separate lines, ending with a line break.
        /// </summary>
        protected override string GetTagFormat(RenderMode renderMode = RenderMode.NormalWithValue)
        {
            string htmlFormatted = "";
            var strBuilder 
                = new StringBuilder();            
            strBuilder.AppendLine(StartTagFormat);
            strBuilder.AppendLine("  {2} ");
            strBuilder.AppendLine("</{0}>");
            htmlFormatted = strBuilder.ToString();
            strBuilder = null;
            return htmlFormatted;
        }
        public override string GetHtmlString(RenderMode rendermode = RenderMode.NormalWithValue)
        {
            this.elementValue = this.GetOptionTags();
            if (!string.IsNullOrEmpty(_nameAttr))
                this.AddOrChangeAttributes(nameAttrKeyword, _nameAttr);
            if (_disabled)
                this.AddOrChangeAttributes(disabledKeyword, disabledKeyword);
            if (_multiSelect)
                this.AddOrChangeAttributes(multipleKeyword, multipleKeyword);
            // size is written only above 1: ShowItemCount 5 passes "5", while the default 1, zero
            // or a negative count passes nothing.
            if(_showItemCount>1)
                this.AddOrChangeAttributes(sizeKeyword, _showItemCount.ToString());
            return base.GetHtmlString(RenderMode.NormalWithValue);
        }
        public override void Render(StringBuilder strBuilder, RenderMode rendermode = RenderMode.NormalWithValue)
        {
            base.Render(strBuilder, RenderMode.NormalWithValue);
        }

        /// <summary>
        /// After Dispose the list is null, so OptionList returns null and a later GetHtmlString
        /// throws NullReferenceException in GetOptionTags.
        /// </summary>
        public override void Dispose()
        {
            // hapus daftar secara manual
            _optionList.Clear();
            _optionList = null;
            base.Dispose();
        }
    }
}
