/*
 * All project object kinds, 20 members numbered implicitly from Table 0 to PartForm 19; the first
 * six match CFieldOwnerObjectType up to Procedure 5.
 */
namespace Framework.Project.Info {
    public enum CProjectObjectType {
        Table, View, ManagedView, UnManagedView, UnitedView, Procedure,
        Part, PartManager,
        Report, UserReport,
        Command, PartCommand, PartManagerCommand,
        PartChildObject, PartManagerChildObject,
        SqlCommand,
        ArrivalTree, PartArrivalTree, PartManagerArrivalTree,
        PartForm
    }
}
