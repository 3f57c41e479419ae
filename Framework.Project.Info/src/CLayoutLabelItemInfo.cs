namespace Framework.Project.Info
{
    /// <summary>
    /// <seealso cref="CLayoutEmptySpaceItemInfo" />
    /// <para>Etiket Yer Alan Nesnesi</para>
    /// </summary>
    public class CLayoutLabelItemInfo : CLayoutEmptySpaceItemInfo
    {
        /// <summary>
        /// Adds no members to CLayoutEmptySpaceItemInfo.
        /// </summary>
        public CLayoutLabelItemInfo()
        {
        }
    }
}
