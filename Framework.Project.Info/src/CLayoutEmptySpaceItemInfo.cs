namespace Framework.Project.Info
{
    /// <summary>
    /// <seealso cref="CLayoutItemInfo" />
    /// <para>Boş yer alan nesnesi.</para>
    /// </summary>
    public class CLayoutEmptySpaceItemInfo : CLayoutItemInfo
    {
    }
}
