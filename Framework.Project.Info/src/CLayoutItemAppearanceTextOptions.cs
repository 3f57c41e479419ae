/*
 * Holds the horizontal alignment, vertical alignment and word-wrap choices for a layout item's
 * text. Each setting starts at its Default member and is read and set independently.
 */
using System.Data.SqlTypes;
using Framework.Utils;
using Framework.Serialization;
using Framework.Data;

namespace Framework.Project.Info
{
    /// <summary>
    /// A plain holder with no validation and no change notification; any value given to a setter is
    /// stored as is.
    /// </summary>
    public class CLayoutItemAppearanceTextOptions
    {
        #region Members

        protected CHorzAlignment FHAlignment = CHorzAlignment.Default;
        protected CVertAlignment FVAlignment = CVertAlignment.Default;
        protected CWordWrap FWordWrap = CWordWrap.Default;
        
        #endregion

        #region Properties

        public CHorzAlignment HAlignment
        {
            get { return FHAlignment; }
            set { FHAlignment = value; }
        }

        public CVertAlignment VAlignment
        {
            get { return FVAlignment; }
            set { FVAlignment = value; }
        }

        public CWordWrap WordWrap
        {
            get { return FWordWrap; }
            set { FWordWrap = value; }
        }

        #endregion
    }
}
