/*
 * Carries a custom command to a handler, which can set Found to report back; the command is fixed
 * at construction because its setter is protected.
 */
using Framework.Utils;
using Framework.Data;

namespace Framework.Project.Info
{
    public class CGetCustomCommandValueEventArgs
    {
        #region Fields

        public CCustomCommandInfo CommandInfo { get; protected set; }
        public bool Found { get; set; }

        #endregion

        #region Constructors

        public CGetCustomCommandValueEventArgs(CCustomCommandInfo CommandInfo)
        {
            this.CommandInfo = CommandInfo;
        }

        #endregion
    }
}
