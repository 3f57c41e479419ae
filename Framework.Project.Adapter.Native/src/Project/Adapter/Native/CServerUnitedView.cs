/*
 * Server data object that exposes its inherited object info typed as CUnitedViewInfo.
 */
namespace Framework.Project.Adapter.Native
{
    using Framework.Project.Info;

    public class CServerUnitedView : CServerDataObject
    {
        public new CUnitedViewInfo ObjectInfo
        {
            // The "as" cast yields null, rather than throwing, when the stored info is not a
            // CUnitedViewInfo.
            get { return base.ObjectInfo as CUnitedViewInfo; }
            set { base.ObjectInfo = value; }
        }

        public CServerUnitedView()
            : base()
        {
        }
    }
}
