using System;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// JS Or CSS Content Type
    /// </summary>
    [Flags]
    public enum JsOrCssContentType
    {
        /// <summary>
        /// There is no zero member, so a default value matches neither flag.
        /// </summary>
        JsContent = 1,
        CssContent = 2,
    }//public enum JsOrCssContentType
}
