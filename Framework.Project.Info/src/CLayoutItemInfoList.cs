/*
 * A named list of layout items with three lookups. They find a control item by control name, the
 * item placed last by its bottom and right edges, and an item's extension by the item's name.
 */
using System;
using Framework.Utils;
using Framework.Data;

namespace Framework.Project.Info
{
    public class CLayoutItemInfoList : CNamedObjectList<CLayoutItemInfo>
    {
        #region Methods

        public CLayoutControlItemInfo GetByControlName(string ControlName)
        {
            foreach (CLayoutItemInfo ItemInfo in this)
                if (ItemInfo is CLayoutControlItemInfo && CUtils.InvariantCompare((ItemInfo as CLayoutControlItemInfo).ControlName, ControlName))
                    return ItemInfo as CLayoutControlItemInfo;
            return null;
        }

        public CLayoutItemInfo GetLastItem()
        {
            CLayoutItemInfo Result = null;
            foreach (CLayoutItemInfo ItemInfo in this)
                if (Result == null || ItemInfo.Bottom > Result.Bottom || ItemInfo.Bottom == Result.Bottom && ItemInfo.Right > Result.Right)
                    Result = ItemInfo;
            return Result;
        }

        public CLayoutItemExtension GetExtensionByName(string Name)
        {
            CLayoutItemInfo LayoutItemInfo = this[Name];
            // Throws a CProjectException whose message includes the requested name, rather than
            // returning null.
            if (LayoutItemInfo == null)
                throw new CProjectException("Pencere tasarımı içerisinde bulunamadı !" + Environment.NewLine + "Name = " + Name);
            return LayoutItemInfo.Extension;
        }

        #endregion
    }
}
