/*
 * Filterable object kinds; the first six match CFieldOwnerObjectType, then Part is 6 and
 * PartManager 7.
 */
namespace Framework.Project.Info {
    public enum CFilterableObjectType {
        Table, View, ManagedView, UnManagedView, UnitedView, Procedure,
        Part, PartManager
    }
}
