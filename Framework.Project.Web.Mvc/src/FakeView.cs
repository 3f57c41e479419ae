/*
 * Implements an IView whose Render writes nothing to the writer, so rendering through it always
 * produces empty output, whatever the view context holds.
 */
using System.Web.Mvc;
using System.Web;
using System.Resources;
using System.IO;
using Framework.Project.Info;
using Framework.Project.Common;
using Framework.Project.Adapter.Native;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxTreeList;
using System.Web.UI;
using Framework.Project.Web.Extension;

namespace Framework.Project.Web.Mvc
{
    public class FakeView : IView
    {

        #region IView Members

        public void Render(ViewContext viewContext, TextWriter writer)
        {
        }

        #endregion
    }
}
