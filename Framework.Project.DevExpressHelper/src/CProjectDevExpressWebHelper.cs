using System.Drawing;
using System.Web.UI.WebControls;
using Framework.Project.Info;
using DevExpress.Utils;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxTabControl;

namespace Framework.Project.DevExpressHelper
{
    /// <summary>
    /// Puts project appearance and layout settings onto the web controls.
    /// </summary>
    public static class CProjectDevExpressWebHelper
    {
        /// <summary>
        /// Copies only the parts the appearance marks as used; the second back color has no web
        /// counterpart and is left out.
        /// </summary>
        public static void SetAppearance(AppearanceStyleBase Style, CAppearanceStyleInfo Appearance)
        {
            if (Appearance.UseForeColor)
                Style.ForeColor = Appearance.ForeColor;
            if (Appearance.UseBackColor)
                Style.BackColor = Appearance.BackColor;
            if (Appearance.UseBorderColor)
                Style.BorderColor = Appearance.BorderColor;
            if (Appearance.UseHAlignment)
                Style.HorizontalAlign = HorizontalAligns[(int)Appearance.HAlignment];
            if (Appearance.UseVAlignment)
                Style.VerticalAlign = VerticalAligns[(int)Appearance.VAlignment];
            if (Appearance.UseWordWrap)
                Style.Wrap = Wraps[(int)Appearance.WordWrap];
            if (Appearance.UseFont && (Appearance.Font != null))
            {
                Style.Font.Name = Appearance.Font.Name;
                Style.Font.Size = new FontUnit(Appearance.Font.Size, UnitType.Point);
                Style.Font.Bold = (Appearance.Font.Style & FontStyle.Bold) != 0;
                Style.Font.Italic = (Appearance.Font.Style & FontStyle.Italic) != 0;
                Style.Font.Underline = (Appearance.Font.Style & FontStyle.Underline) != 0;
                Style.Font.Strikeout = (Appearance.Font.Style & FontStyle.Strikeout) != 0;
            }
        }

        // Indexed by CHorzAlignment, CVertAlignment and CWordWrap (Default first).
        private static readonly HorizontalAlign[] HorizontalAligns = { HorizontalAlign.NotSet, HorizontalAlign.Left, HorizontalAlign.Center, HorizontalAlign.Right };
        private static readonly VerticalAlign[] VerticalAligns = { VerticalAlign.NotSet, VerticalAlign.Top, VerticalAlign.Middle, VerticalAlign.Bottom };
        private static readonly DefaultBoolean[] Wraps = { DefaultBoolean.Default, DefaultBoolean.False, DefaultBoolean.True };

        /// <summary>
        /// The grid fixes columns on the left only, so a right-fixed field scrolls with the rest.
        /// </summary>
        public static GridViewColumnFixedStyle GetFixedStyle(CFixedStyle FixedStyle)
        {
            return (FixedStyle == CFixedStyle.Left) ? GridViewColumnFixedStyle.Left : GridViewColumnFixedStyle.None;
        }

        /// <summary>
        /// The tabs go where the group's text would; Default puts them on top.
        /// </summary>
        public static TabPosition GetTabPosition(CLayoutTextLocation TextLocation)
        {
            switch (TextLocation)
            {
                case CLayoutTextLocation.Left: return TabPosition.Left;
                case CLayoutTextLocation.Right: return TabPosition.Right;
                case CLayoutTextLocation.Bottom: return TabPosition.Bottom;
                default: return TabPosition.Top;
            }
        }
    }
}
