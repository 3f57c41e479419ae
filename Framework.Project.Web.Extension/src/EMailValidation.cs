namespace Framework.Project.Web.Extension
{
    public static class EMailValidation
    {
        /// <summary>
        /// The pattern uses lowercase ranges only; IsValid applies it with a case-insensitive option,
        /// so an address with capital letters matches as well.
        /// </summary>
        public static string MailPattern = "^[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])$";

        public static bool IsValid(string EMailAddress)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(EMailAddress, MailPattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
    }
}
