namespace Framework.Project.Web.Mvc.View.RazorEngine
{
    /// <summary>
    /// Template Base Interface
    /// </summary>
    public interface ITemplateBase
    {
        /// <summary>
        /// Members that generated Razor template code calls to write output and run the template.
        /// </summary>
        void Clear();
        void Execute();
        void Write(object obj);
        void WriteLiteral(string literal);
        string ParsedAndCompiledStr();
    }//public interface ITemplateBase
}
