/*
 * Four lowercase dialog kinds: warning, error, success and confirm.
 */
namespace Framework.Project.Web.Mvc
{
    public enum PageMethodDialogType
    {
        warning,
        error,
        success,
        confirm
    }//public enum PageMethodDialogType
}
