/*
 * Non-empty UserName values proposed for the Users table pass through
 * CProjectHelper.CorrectTurkishI before the base column-changing handler runs.
 */
using System.Data;
using Framework.Project.Common;
using Framework.Project.Info;
using Framework.Project.Adapter.Native;
using Framework.Utils;

namespace Framework.Project.Designer.Server.Library
{
    public class CUsersPartTable : CServerPartTable
    {
        #region DataColumnChangingHandler
        public override void DataColumnChangingHandler(object sender, DataColumnChangeEventArgs e)
        {
            // Null or empty values and every other column reach the base handler unchanged.
            if (CUtils.InvariantCompare(e.Column.ColumnName, "UserName") && !CUtils.IsNullOrEmptyString(e.ProposedValue))
                e.ProposedValue = CProjectHelper.CorrectTurkishI(e.ProposedValue.ToString());

            base.DataColumnChangingHandler(sender, e);
        }
        #endregion
    }
}
