using DevExpress.Web.Mvc;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// The select and command column of the record list grids (made by
    /// CProjectWebHelper.CreateGridSelectColumn).
    /// </summary>
    public class CGridViewCommandColumn : MVCxGridViewCommandColumn
    {
    }
}
