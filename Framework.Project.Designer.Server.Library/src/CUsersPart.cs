/*
 * Before a Users row is saved, a Password value that does not look like a stored hash is hashed
 * with ProjectAdapter.GetHashedPassword and copied into PasswordConfirmation, then saving
 * continues in the base part.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using Framework.Project.Common;
using Framework.Project.Info;
using Framework.Project.Adapter.Native;
using Framework.Utils;

namespace Framework.Project.Designer.Server.Library
{
    public class CUsersPart : CServerPart
    {
        #region InternalSavingRecord
        public override bool InternalSavingRecord()
        {
            DataRowView ActiveRow = Tables["Users"].ActiveRowView;

            string Password = (string)ActiveRow["Password"];
            // A 24-character Base-64 string ending in "==" decodes to 16 bytes; any value that
            // fails to decode or lacks that shape lands in the catch and is treated as plain text.
            try
            {
                // throws exception (FormatException) if an invalid Base-64 string with valid length is passed to the method
                byte[] PasswordRaw = Convert.FromBase64String(Password);
                if (Password.Length != 24 || !Password.EndsWith("=="))
                    throw new CProjectException("Invalid password !");
            }
            catch
            {
                ActiveRow["Password"] = ProjectAdapter.GetHashedPassword((string)ActiveRow["Password"]);
                // Both fields get the same hash, so they still match after hashing.
                ActiveRow["PasswordConfirmation"] = ActiveRow["Password"];

                // Commits the edited values to the row before the base save runs.
                ActiveRow.EndEdit();
            }

            return base.InternalSavingRecord();
        }
        #endregion
    }
}
