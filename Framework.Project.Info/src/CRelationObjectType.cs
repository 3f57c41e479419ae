/*
 * Relatable object kinds, numbered from Table 0 to UnitedView 4.
 */
namespace Framework.Project.Info {
    public enum CRelationObjectType {
        Table, View, ManagedView, UnManagedView, UnitedView
    }
}
