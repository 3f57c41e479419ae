/*
 * Holds the database connection settings for the native project loader; the constructor sets them
 * once and ConnectionInfo exposes them for reading.
 */
using Framework.Data;

namespace Framework.Project.Info.Loader.Native
{
    #region CNativeProjectLoaderConfiguration
    /// <summary>
    /// CNativeProjectLoaderConfiguration のクラス定義です。
    /// </summary>
    public class CNativeProjectLoaderConfiguration : CConfigurationBase
    {

        #region Private Fields
        /// <summary>
        /// 接続情報を表します。
        /// </summary>
        protected CDbConnectionInfo FConnectionInfo = new CDbConnectionInfo();
        #endregion

        #region Constructors/Destructor
        /// <summary>
        /// The object passed in replaces the default CDbConnectionInfo created by the field
        /// initializer, so a null argument leaves ConnectionInfo null.
        /// </summary>
        public CNativeProjectLoaderConfiguration(CDbConnectionInfo ConnectionInfo)
            : base()
        {
            FConnectionInfo = ConnectionInfo;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// 接続情報を取得します。
        /// </summary>
        public CDbConnectionInfo ConnectionInfo
        {
            get
            {
                return FConnectionInfo;
            }
        }
        #endregion

    }
    #endregion

}
