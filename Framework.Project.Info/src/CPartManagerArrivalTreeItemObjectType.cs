/*
 * Part manager arrival tree item targets, from None 0 to PartManagerArrivalTree 13; members up to
 * Command 9 match CPartArrivalTreeItemObjectType.
 */
namespace Framework.Project.Info {
    public enum CPartManagerArrivalTreeItemObjectType {
        None,
        Table, View, ManagedView, UnManagedView, UnitedView, Part, PartManager, Report,
        Command, PartManagerCommand, ChildObject, ArrivalTree, PartManagerArrivalTree
    }
}
