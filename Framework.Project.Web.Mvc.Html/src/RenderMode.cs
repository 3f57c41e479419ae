namespace Framework.Project.Web.Mvc.Html
{
    /// <summary>
    /// Element를 어떻게 표시할 것인지
    /// </summary>
    public enum RenderMode
    {
        /// <summary>
        /// These modes select how an element's tags are written, for example SelfClosing against
        /// NormalWithValue.
        /// </summary>
        none,
        Starting,
        Ended,
        NormalWithValue,
        SelfClosing,
        SubElements
    }
}
