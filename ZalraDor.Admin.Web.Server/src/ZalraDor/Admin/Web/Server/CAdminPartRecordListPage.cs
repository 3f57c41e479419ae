using Framework.Project.Web.Mvc;

namespace ZalraDor.Admin.Web.Server
{
    /// <summary>
    /// The part record list (/Part/List/) of the admin panel: the grid layout of the user (sort, page, column order)
    /// is saved for him (GridSettings) and used on his next visit.
    /// </summary>
    public class CAdminPartRecordListPage : CPartRecordListPage
    {
        public CAdminPartRecordListPage()
            : base()
        {
            this.GridLayoutCustomization = true;
        }
    }
}
