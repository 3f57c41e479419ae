/*
 * Department records are deleted through the base server part unchanged, with no checks of their
 * own.
 */
using Framework.Project.Adapter.Native;
using Framework.Project.Common;
using Framework.Project.Info;

namespace ZalraDor.Admin.Web.Library
{
    public class CDepartmentPart : CServerPart
    {
        public override bool DeleteRecord()
        {
            return base.DeleteRecord();
        }
    }
}
