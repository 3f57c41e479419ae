/*
 * Three record processing kinds: New, Edit and Copy.
 */
namespace Framework.Project.Web.Mvc
{
    public enum CPartPageRecordProcessType
    {
        New,
        Edit,
        Copy
    }//public enum CPartPageRecordProcessType
}
