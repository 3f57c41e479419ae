/*
 * Subclasses the DevExpress MVC grid and exposes protected members publicly: layout refresh,
 * callback info, client-object script, rendered HTML and the container's ID. It also drops
 * callback handling once an error has been flagged.
 */
using DevExpress.Web.Mvc;
using System.Web.Mvc;
using DevExpress.Web.ASPxGridView.Export;
using DevExpress.Web.ASPxClasses.Internal;

namespace Framework.Project.Web.Mvc
{
    public class CMVCxGridView : MVCxGridView
    {
        public CMVCxGridView()
        { 
        }
        public CMVCxGridView(ViewContext viewContext)
            : base(viewContext)
        { 
        }
        public void LayoutChange()
        {
            LayoutChanged();
        }

        /// <summary>
        /// GetCallBackInfo
        /// </summary>
        /// <returns></returns>
        public DevExpress.Web.ASPxGridView.Helper.CallbackInfo GetCallBackInfo()
        {
            return this.InternalCallbackInfo;
        }
        protected override void RaiseCallbackEvent(string eventArgument)
        {
            // When IsErrorOnCallback is set, the argument never reaches the base handler and the
            // callback does nothing.
            if (!IsErrorOnCallback)
            { 
                string callBackMethodName = eventArgument;
                base.RaiseCallbackEvent(eventArgument);
            }
        }
        /// <summary>
        /// GetUpdateScript
        /// </summary>
        /// <returns></returns>
        public string GetUpdateScript()
        {
            return base.GetCallbackClientObjectScript();
        }
        /// <summary>
        /// GetHtmlScript
        /// </summary>
        /// <returns></returns>
        public string GetHtmlScript()
        {
            // Child controls must exist before the container is rendered below.
            this.EnsureChildControls();
            this.BeginRendering();
            try
            {
                // Returns the container's markup together with the client-object script, as one
                // string.
                return RenderUtils.GetRenderResult(ContainerControl, base.GetCallbackClientObjectScript());
            }
            finally
            {
                // Runs even if rendering throws, so each BeginRendering is matched by an
                // EndRendering.
                this.EndRendering();
            }
        }
        /// <summary>
        /// ContainerID
        /// </summary>
        public string ContainerID
        {
            get
            {
                return ContainerControl.ID;
            }
        }
        /// <summary>
        /// Re-exposes the base container control so that ContainerID can read its ID.
        /// </summary>
        protected DevExpress.Web.ASPxGridView.Rendering.GridViewContainerControl ContainerControl
        {
            get
            {
                return base.ContainerControl;
            }
        }
    }
}
