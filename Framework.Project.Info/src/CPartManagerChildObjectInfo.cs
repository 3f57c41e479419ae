namespace Framework.Project.Info
{
    /// <summary>
    /// <seealso cref="CChildObjectInfo" />, <seealso cref="CPartManagerInfo" />
    /// <para>Bölüm Yöneticisi Tablosuna Ait İlişkisel Alan Nesnesi</para>
    /// </summary>
    public class CPartManagerChildObjectInfo : CChildObjectInfo
    {
    }
}
