/*
 * Kinds of child object: tables, the view variants, parts and part managers.
 */
namespace Framework.Project.Info
{
    public enum CChildObjectType
    {
        Table = 0,
        View = 1,
        ManagedView = 2,
        UnManagedView = 3,
        UnitedView = 4,
        Part = 5,
        PartManager = 6
    }
}
