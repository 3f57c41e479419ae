namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Textbox type
    /// </summary>
    public enum TORDAZATextBoxType
    {
        /// <summary>
        /// The lowercase member names match HTML input type values when written as text.
        /// </summary>
        text,
        password
    }
}
