using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    /// <summary>
    /// sup를 표시하는 div태그
    /// </summary>
    public class SupElement : DivElement
    {
        /// <summary>
        /// 클래스 초기화 루틴.
        /// </summary>
        public SupElement()
        {
            elementName = "sup";
        }
        /// <summary>
        /// 이 Element를 문자열로 돌려준다.
        /// </summary>
        /// <param name="rendermode">닫는 방식</param>
        /// <returns>문자열</returns>
        public override string GetHtmlString(RenderMode rendermode = RenderMode.NormalWithValue)
        {
            // The mode passed in is ignored; sup always renders with its value and closing tag.
            return base.GetHtmlString(RenderMode.NormalWithValue);
        }
        /// <summary>
        /// 이 Element를 추가한다.
        /// </summary>
        /// <param name="strBuilder">추가시킬 곳</param>
        /// <param name="rendermode">닫는 방식</param>
        public override void Render(StringBuilder strBuilder, RenderMode rendermode = RenderMode.NormalWithValue)
        {
            // As in GetHtmlString, the caller's mode is replaced so sup never self-closes.
            base.Render(strBuilder, RenderMode.NormalWithValue);
        }    
    }
}
