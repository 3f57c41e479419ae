/*
 * Translates the project's alignment, word-wrap, summary and sort-order enums into DevExpress
 * enums, and sort order back again, by casting their underlying integers, so each pair must keep
 * matching numbering.
 */
using Framework.Project.Info;
using DevExpress.Utils;
using DevExpress.Data;

namespace Framework.Project.DevExpressHelper
{
    public static class CProjectDevExpressHelper
    {
        public static DevExpress.Utils.HorzAlignment GetHorzAlignment(Framework.Project.Info.CHorzAlignment HAlignment)
        {
            // Enum casts never check range, so an undefined value passes through as an unnamed
            // DevExpress value rather than failing.
            return (HorzAlignment)HAlignment;
        }

        public static DevExpress.Utils.VertAlignment GetVertAlignment(Framework.Project.Info.CVertAlignment VAlignment)
        {
            return (VertAlignment)VAlignment;
        }

        public static DevExpress.Utils.WordWrap GetWordWrap(Framework.Project.Info.CWordWrap WordWrap)
        {
            return (DevExpress.Utils.WordWrap)WordWrap;
        }

        public static DevExpress.Data.SummaryItemType GetSummaryItemType(Framework.Project.Info.CSummaryItemType SummaryType)
        {
            // None is handled apart because the other values sit one above their DevExpress
            // counterparts.
            if (SummaryType == Info.CSummaryItemType.None)
            {
                return SummaryItemType.None;
            }
            else
            {
                // For example, a value of 3 becomes DevExpress value 2.
                return (SummaryItemType)(((int)SummaryType) - 1);
            }
        }

        public static DevExpress.Data.ColumnSortOrder GetColumnSortOrder(Framework.Project.Info.COrderType OrderType)
        {
            // Shifted up by one, so order value 0 becomes sort-order value 1; GetOrderType
            // reverses this.
            return (DevExpress.Data.ColumnSortOrder)((int)OrderType + 1);
        }

        public static Framework.Project.Info.COrderType GetOrderType(DevExpress.Data.ColumnSortOrder SortOrder)
        {
            return (Framework.Project.Info.COrderType)((int)SortOrder - 1);
        }
    }
}
