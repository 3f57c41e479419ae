/*
 * Holds tooltip settings for a layout item as two parallel sets, one for the item itself and one
 * for its icon, each with text, title and icon type. It also has a switch for the icon tooltip.
 * The class is a plain property bag with no logic.
 */
namespace Framework.Project.Info
{
    public class CLayoutItemTooltipOptions
    {
        /// <summary>
        /// Texts and titles start empty rather than null, and both icon types start as Application.
        /// </summary>
        protected string FToolTip = "";
        protected string FToolTipTitle = "";
        protected CToolTipIconType FToolTipIconType = CToolTipIconType.Application;
        protected string FIconToolTip = "";
        protected string FIconToolTipTitle = "";
        protected CToolTipIconType FIconToolTipIconType = CToolTipIconType.Application;
        /// <summary>
        /// The icon tooltip is switched on by default.
        /// </summary>
        protected bool FEnableIconToolTip = true;

        public CLayoutItemTooltipOptions()
        {
        }

        public string ToolTip
        {
            get { return FToolTip; }
            set { FToolTip = value; }
        }

        public string ToolTipTitle
        {
            get { return FToolTipTitle; }
            set { FToolTipTitle = value; }
        }

        public CToolTipIconType ToolTipIconType
        {
            get { return FToolTipIconType; }
            set { FToolTipIconType = value; }
        }

        public string IconToolTip
        {
            get { return FIconToolTip; }
            set { FIconToolTip = value; }
        }

        public string IconToolTipTitle
        {
            get { return FIconToolTipTitle; }
            set { FIconToolTipTitle = value; }
        }

        public CToolTipIconType IconToolTipIconType
        {
            get { return FIconToolTipIconType; }
            set { FIconToolTipIconType = value; }
        }

        public bool EnableIconToolTip
        {
            get { return FEnableIconToolTip; }
            set { FEnableIconToolTip = value; }
        }
    }
}
