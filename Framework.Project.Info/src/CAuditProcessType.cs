/*
 * Kinds of audited process: session events such as authentication, logout, password change and
 * company or period use; data object, table and part operations; command, SQL and procedure runs;
 * report loads; and errors.
 */
namespace Framework.Project.Info
{
    public enum CAuditProcessType
    {
        Authenticate = 0,
        AuthenticateError = 1,
        LogOut = 2,
        ChangePassword = 3,
        ChangePasswordError = 4,
        UseCompany = 5,        
        UsePeriod = 6,

        LoadDataObject = 7,
        UpdateTable = 8,
        DeleteTable = 9,
        LoadPart = 10,
        SavePart = 11,
        DeletePart = 12,
        ExecutePartCommand = 13,
        ExecuteCommand = 14,
        ExecuteSqlCommand = 15,
        ExecuteProcedure = 16,

        LoadReport = 17,
        LoadUserReport = 18,

        Error = 19
    }
}
