namespace Framework.Project.Info
{
    /// <summary>
    /// <seealso cref="CProjectInfo"/>, <seealso cref="CDataObjectInfo"/>, <seealso cref="CBaseViewLoader"/>, <seealso cref="CBaseViewInfo"/>, <seealso cref="CDataObjectInfo"/>
    /// <para>Temel Görünüm Proje Nesne Bilgisi</para>
    /// </summary>
    public abstract class CBaseViewInfo : CDataObjectInfo
    {
        /// <summary>
        /// Abstract, so only concrete view types can be created.
        /// </summary>
        public CBaseViewInfo()
        {
        }
        public CBaseViewInfo(CProjectInfo ProjectInfo) : base(ProjectInfo)
        {
        }
    }
}
