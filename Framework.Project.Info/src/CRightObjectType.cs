/*
 * Right object kinds, 16 members from Role 0 to Procedure 15; note that Table is 10 here, not 0.
 */
namespace Framework.Project.Info {
    public enum CRightObjectType {
        Role, SpecialRight,
        Command, Report,
        Part, PartTable, PartForm, PartCommand,
        PartManager, PartManagerCommand,
        Table, View, ManagedView, UnManagedView, UnitedView, Procedure
    }
}
