/*
 * A splitter layout item that adds nothing to the empty-space item it extends.
 */
using Framework.Utils;

namespace Framework.Project.Info
{
    public class CLayoutSplitterItemInfo : CLayoutEmptySpaceItemInfo
    {
        #region Constructors

        public CLayoutSplitterItemInfo()
        {
        }

        #endregion
    }
}
