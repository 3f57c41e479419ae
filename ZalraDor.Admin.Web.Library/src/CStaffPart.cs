/*
 * Staff records live in the Users table: deleting the signed-in user's own row is refused, and
 * saving converts the password unless it is already a 24-character Base64 value.
 */
using System;
using Framework.Project.Adapter.Native;
using Framework.Project.Common;
using Framework.Project.Info;
using System.Data;

namespace ZalraDor.Admin.Web.Library
{
    public class CStaffPart : CServerPart
    {
        public override bool DeleteRecord()
        {
            // When the signed-in user owns the row, LastError is set and nothing is cleared, saved
            // or deleted.
            if (ProjectAdapter.UserInfo.No == (int)Tables["Users"].ActiveRowView["UserNo"])
            {
                LastError = (string)Framework.Project.Common.CApplicationRes.CommonRes["Msg_UserCanNotDelete"];
                return false;
            }
            Tables["Users"].ActiveRowView["LastAuthenticationDateTime"] = System.DBNull.Value;
            SaveRecord();
            return base.DeleteRecord();
        }

        public override bool InternalSavingRecord()
        {
            DataRowView _RowView = Tables["Users"].ActiveRowView;
            string _Password = (string)_RowView["Password"];
            try
            {
                // Invalid Base64, or any length other than 24 ending in "==", falls into the catch
                // and gets hashed; a 24-character value is kept, so resaving never rehashes it.
                Convert.FromBase64String(_Password);
                if (!(_Password.Length == 24 && _Password.EndsWith("==")))
                    throw new CProjectException("Invalid password !");
            }
            catch
            {
                _RowView["Password"] = ProjectAdapter.GetHashedPassword((string)_RowView["Password"]);
                _RowView["PasswordConfirmation"] = _RowView["Password"];
                _RowView.EndEdit();
            }
            return base.InternalSavingRecord();
        }
    }
}
