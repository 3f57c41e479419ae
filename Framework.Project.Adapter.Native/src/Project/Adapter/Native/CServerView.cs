/*
 * Server data object for views: it narrows the inherited ObjectInfo to CViewInfo, giving null for
 * non-view info.
 */
using System.Data.Common;
using Framework.Project.Data;
using Framework.Project.Info;

namespace Framework.Project.Adapter.Native
{
    public class CServerView : CServerDataObject
    {
        public new CViewInfo ObjectInfo
        {
            get { return base.ObjectInfo as CViewInfo; }
            set { base.ObjectInfo = value; }
        }

        public CServerView()
        {
        }
    }
}
