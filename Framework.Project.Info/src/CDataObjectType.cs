/*
 * Kinds of data object: a table or one of four view variants.
 */
namespace Framework.Project.Info
{
    public enum CDataObjectType
    {
        Table = 0,
        View = 1,
        ManagedView = 2,
        UnManagedView = 3,
        UnitedView = 4
    }
}
