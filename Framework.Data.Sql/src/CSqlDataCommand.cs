/*
 * Adds an Alias and ToPrefixSql, the text by which other fragments reference this one.
 */
namespace Framework.Data.Sql
{
    public abstract class CSqlDataCommand : CSqlCommand
    {
        public virtual string ToPrefixSql(CDatabaseType DatabaseType)
        {
            return "";
        }

        public string Alias = "";
    }
}
