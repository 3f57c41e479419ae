/*
 * Kinds of object an arrival tree item can refer to, from tables and views to parts, reports,
 * commands and trees.
 */
namespace Framework.Project.Info
{
    public enum CArrivalTreeItemObjectType
    {
        None = 0,
        Table = 1,
        View = 2,
        ManagedView = 3,
        UnManagedView = 4,
        UnitedView = 5,
        Part = 6,
        PartManager = 7,
        Report = 8,
        Command = 9,
        ArrivalTree = 10
    }
}
