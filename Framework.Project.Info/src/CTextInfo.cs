/*
 * A named object whose read-only Value returns its Caption, so the text is not stored a second
 * time.
 */
using Framework.Utils;
using Framework.Serialization;

namespace Framework.Project.Info
{
    public class CTextInfo : CNamedObject
    {
        public string Value
        {
            get { return Caption; }
        }

        public CTextInfo()
            : base()
        {
        }
    }
}
