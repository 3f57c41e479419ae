using System.Collections.Generic;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Tells which kind of page a part is opened as; List is the default value.
    /// </summary>
    public enum CPartOpenType
    {
        /// <summary>
        /// List Page
        /// </summary>
        List,
        /// <summary>
        /// Record Insert Page
        /// </summary>
        NewRecord,
        /// <summary>
        /// On The List Page, Record Link And Not NewRecord
        /// </summary>
        SingleRecord
    }//public enum CPartOpenType
}
