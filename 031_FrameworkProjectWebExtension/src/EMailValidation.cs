namespace Framework.Project.Web.Extension
{
    public static class EMailValidation
    {
        /// <summary>
        /// The pattern uses lowercase ranges only and no case-insensitive option, so an address
        /// with capital letters never matches.
        /// </summary>
        public static string MailPattern = "^[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])$";

        public static bool IsValid(string EMailAddress)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(EMailAddress, MailPattern);
        }
    }
}
