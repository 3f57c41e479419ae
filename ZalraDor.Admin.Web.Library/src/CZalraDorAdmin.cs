/*
 * Static, writable settings for the admin site: its page title and its virtual path.
 */
namespace ZalraDor.Admin.Web.Library
{
    public static class CZalraDorAdmin
    {
        public static string ProjectWebPageTitleName = "ZalraDor Admin Panel";

        public static string VirtualPath = "admin";
    }
}
