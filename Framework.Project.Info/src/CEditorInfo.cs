/*
 * Holds the class info for an editor; it is created in the constructor and exposed read-only.
 */
using Framework.Utils;

namespace Framework.Project.Info
{
    public class CEditorInfo : CExplanationedObject
    {
        protected CClassInfo FClassInfo = null;

        public CEditorInfo()
        {
            FClassInfo = new CClassInfo();
        }

        public CClassInfo ClassInfo
        {
            get { return FClassInfo; }
        }
    }
}
