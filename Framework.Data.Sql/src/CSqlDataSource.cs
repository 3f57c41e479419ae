/*
 * Abstract marker for FROM-clause sources such as tables and subquery views.
 */
namespace Framework.Data.Sql
{
    public abstract class CSqlDataSource : CSqlDataCommand { }
}
