using System;
using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    /// <summary>
    /// 리스트 요소를 표시하는 li태그
    /// </summary>
    public class liElement : DivElement
    {
        /// <summary>
        /// 리스트의 타입을 표시하는 특성
        /// </summary>
        private const string listTypeKeyword = "type";
        /// <summary>
        /// 리스트의 값을 표시하는 특성
        /// </summary>
        private const string valueKeyword = "value";
        /// <summary>
        /// 요소의 타입
        /// </summary>
        private ListTypeEnum _listType = ListTypeEnum.disc;
        /// <summary>
        /// 요소의 값
        /// </summary>
        private string _value = "";
        /// <summary>
        /// 클래스 초기화 루틴.
        /// </summary>
        public liElement()
        {
            elementName = "li";
        }
        /// <summary>
        /// 이 Element를 문자열로 돌려준다.
        /// </summary>
        /// <param name="rendermode">닫는 방식</param>
        /// <returns>문자열</returns>
        public override string GetHtmlString(RenderMode rendermode)
        {
            // The type attribute is written on every render unless ListType is none; since the
            // default is disc, a new li carries type="disc".
            if (ListTypeEnum.none != _listType)
                AddOrChangeAttributes(listTypeKeyword, Enum.GetName(typeof(ListTypeEnum), _listType));
            // An empty or null Value adds no attribute, but one added by an earlier render is not
            // removed.
            if (!String.IsNullOrEmpty(_value))
                AddOrChangeAttributes(valueKeyword, _value);

            // Attributes are set before the base call so the base rendering includes them.
            return base.GetHtmlString(rendermode);
        }
        /// <summary>
        /// 이 Element를 추가한다.
        /// </summary>
        /// <param name="strBuilder">추가시킬 곳</param>
        /// <param name="rendermode">닫는 방식</param>
        public override void Render(StringBuilder strBuilder, RenderMode rendermode)
        {
            // No attributes are set here, so Render writes type and value only if GetHtmlString
            // ran before on this instance.
            base.Render(strBuilder, rendermode);
        }
        /// <summary>
        /// 리스트의 타입
        /// </summary>
        public ListTypeEnum ListType
        {
            get { return _listType; }
            set { _listType = value; }
        }
        /// <summary>
        /// 요소의 값
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
