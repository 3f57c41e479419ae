/*
 * Lists link opening locations whose member names match HTML target keywords, plus none.
 */
namespace Framework.Project.Web.Mvc.Html
{
    /// <summary>
    /// 열리는 장소
    /// </summary>
    public enum LinkOpeningLocation
    {
        none,
        _blank,
        _self,
        _parent,
        _top,
        _frame
    }
}
