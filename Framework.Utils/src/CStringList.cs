namespace Framework.Utils
{
    /// <summary>
    /// A list of strings.
    /// </summary>
    public class CStringList : CList<string>
    {
        public CStringList()
            : base()
        {
        }
    }
}
