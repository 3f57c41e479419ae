/*
 * Selection object kinds, numbered from Table 0 to PartManager 6.
 */
namespace Framework.Project.Info {
    public enum CSelectionObjectType {
        Table, View, ManagedView, UnManagedView, UnitedView,
        Part, PartManager
    }
}
