/*
 * Targets of arrival tree items in a part, from None 0 to PartForm 14; names and numbers match
 * CPartFormButtonObjectType member for member.
 */
namespace Framework.Project.Info {
    public enum CPartArrivalTreeItemObjectType {
        None,
        Table, View, ManagedView, UnManagedView, UnitedView, Part, PartManager, Report,
        Command, PartCommand, ChildObject, ArrivalTree, PartArrivalTree,
        PartForm
    }
}
