namespace Framework.Project.Info
{
    /// <summary>
    /// <para>Proje Yükleme Nesnesi Yapılandırma Uygulama Yapılandırma Temeli</para>
    /// </summary>
    public abstract class CProjectLoaderApplicationConfigurationBase<TLoaderConfiguration> where TLoaderConfiguration : CConfigurationBase
    {
        /// <summary>
        /// Stays at its default until a derived class assigns it, because no public setter exists.
        /// </summary>
        protected TLoaderConfiguration FLoaderConfiguration = default(TLoaderConfiguration);

        /// <summary>
        /// <para>Proje Yükleme Nesnesi Yapılandırma Uygulama Yapılandırma Temeli</para>
        /// </summary>
        public TLoaderConfiguration LoaderConfiguration
        {
            get { return FLoaderConfiguration; }
        }

        /// <summary>
        /// Protected, so only derived application configurations can create this.
        /// </summary>
        protected CProjectLoaderApplicationConfigurationBase()
        {
        }
    }
}
