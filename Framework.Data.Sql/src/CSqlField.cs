/*
 * Abstract base for column expressions such as data, aggregate and calculated fields.
 */
namespace Framework.Data.Sql
{
    public abstract class CSqlField : CSqlDataCommand { }
}
