using System;
using System.Web.Mvc;
using Telerik.Web.Mvc.UI;
using System.IO;
using Telerik.Web.Mvc;
using Telerik.Web.Mvc.Infrastructure;
using Framework.Project.Web.Mvc.Html;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Компонент, выводящий js скрипт с кодом.
    /// </summary>
    public class ScriptComponent : ViewComponentBase
    {
        #region Fields

        /// <summary>
        /// Script text emitted by WriteHtml. It starts as an empty string.
        /// </summary>
        private String _scriptCode;

        #endregion

        #region Constructor

        public ScriptComponent(ViewContext viewContext, IClientSideObjectWriterFactory clientSideObjectWriterFactory)
            : base(viewContext, clientSideObjectWriterFactory)
        {
            _scriptCode = "";
        }

        #endregion

        #region Methods

        /// <summary>
        /// Записывает в writer скрипт включенный в тег {script}. 
        /// Ваполняется для описания объекта в клиентской модели.
        /// </summary>
        /// <param name="writer">Буфер, в который будет выведен script</param>
        public override void WriteInitializationScript(TextWriter writer)
        {
            base.WriteInitializationScript(writer);
        }

        /// <summary>
        /// Записывает в writer html, соответствующий объекту.
        /// </summary>
        /// <param name="writer">Буфер, в который будет выведен html.</param>
        public override void WriteHtml(System.Web.UI.HtmlTextWriter writer)
        {
            Guard.IsNotNull(writer, "writer");
            VerifySettings();
            ScriptElement tag = new ScriptElement();
            tag.ScriptCode = _scriptCode;
            // Start and end are rendered in one call, so the code comes out as a single closed
            // script element at this point in the HTML.
            String tmp = tag.GetHtmlString(Framework.Project.Web.Mvc.Html.RenderMode.NormalWithValue);
            writer.Write(tmp);
        }
        
         #endregion

        #region Properties
        
        public String ScriptCode { get { return _scriptCode; } set { _scriptCode = value; } }
        
        #endregion
    }
}
