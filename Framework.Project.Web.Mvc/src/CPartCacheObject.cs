/*
 * Holds, as public fields, the state cached for one part page: the server part, its table, form
 * info, title and caption settings, update id, record open type (New by default), reference id and
 * an object list.
 */
using System.Collections.Generic;
using System.Web;
using Framework.Project.Adapter.Native;
using Framework.Project.Info;

namespace Framework.Project.Web.Mvc
{
    public class CPartCacheObject
    {
        public Framework.Project.Adapter.Native.CServerPart part = null;
        public CServerPartTable table = null;
        public Framework.Project.Info.CPartFormInfo formInfo = null;

        public bool setPageTitle = false;
        public string windowCaption = "";

        public string updateId = "";

        public CPartPageRecordProcessType recordOpenType = CPartPageRecordProcessType.New;

        public string ReferenceObjectID = "";


        public List<object> objectList = null;
    }
}
