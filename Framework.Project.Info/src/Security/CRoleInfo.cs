using Framework.Utils;

namespace Framework.Project.Info.Security
{
    /// <summary>
    /// <seealso cref="CExplanationedObject" />, <seealso cref="CNamedObjectList{T}" />
    /// <para>Rol Hesap Nesnesi</para>
    /// </summary>
    public class CRoleInfo : CExplanationedObject
    {
        /// <summary>
        /// Defaults to false.
        /// </summary>
        protected bool FPositiveAuthority = false;

        /// <summary>
        /// <para>Pozitif Yetki İse Değeri <b>true</b> Aksi Hallerde Değeri <b>false</b>.</para>
        /// </summary>
        public bool PositiveAuthority
        {
            get { return FPositiveAuthority; }
            set { FPositiveAuthority = value; }
        }
    }
}
