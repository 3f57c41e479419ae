/*
 * An access right tied to one part command. It adds only a CommandInfo reference, which is null
 * until set, to the accessible-object right it extends.
 */
using Framework.Utils;
using Framework.Serialization;

namespace Framework.Project.Info.Security
{
    public class CPartCommandRightInfo : CAccessibleObjectRightInfo
    {
        #region Properties

        public CPartCommandInfo CommandInfo
        {
            get	{ return FCommandInfo;  }
            set	{  FCommandInfo = value;  }
        }
        protected CPartCommandInfo FCommandInfo = null;


        #endregion

        public CPartCommandRightInfo()
        {
        }
    }
}
