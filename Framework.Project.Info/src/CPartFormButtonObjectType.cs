/*
 * Part form button targets, from None 0 to PartForm 14, with the same members and order as
 * CPartArrivalTreeItemObjectType.
 */
namespace Framework.Project.Info {
    public enum CPartFormButtonObjectType {
        None,
        Table, View, ManagedView, UnManagedView, UnitedView, Part, PartManager, Report,
        Command, PartCommand, ChildObject, ArrivalTree, PartArrivalTree,
        PartForm
    }
}
