using Framework.Utils;

namespace Framework.Project.Info
{
    /// <summary>
    /// <seealso cref="CChildObjectInfo" /> , <seealso cref="CPartTableInfo" /> , <seealso cref="CPartChildObjectType" />
    /// <para>Bölüm tablosuna ait ilişkisel alan nesnesi.</para>
    /// </summary>
    public class CPartChildObjectInfo : CChildObjectInfo
    {
        /// <summary>
        /// <para>Bölüm tablosu.</para>
        /// </summary>
        public new CPartTableInfo Owner
        {
            // The `as` cast returns null when the base Owner holds a CDataObjectInfo that is not a
            // CPartTableInfo.
            get { return base.Owner as CPartTableInfo; }
            set { base.Owner = value; }
        }

        /// <summary>
        /// Defaults to PartAndRecordList.
        /// </summary>
        protected CPartChildObjectType FChildObjectType = CPartChildObjectType.PartAndRecordList;
        /// <summary>
        /// <para>İlişki belirtilen bölüm tablosunun veri kaynağında kaynak bölüm tablosu tarafından kullanılsın mı kullanılsın?</para>
        /// </summary>
        public CPartChildObjectType ChildObjectType
        {
            get { return FChildObjectType; }
            set { FChildObjectType = value; }
        }
    }
}
