/*
 * Reportable object kinds; SingleRecordPart sits at 6, which moves Part to 7 and PartManager to 8.
 */
namespace Framework.Project.Info {
    public enum CReportableObjectType {
        Table, View, ManagedView, UnManagedView, UnitedView, Procedure, 
        SingleRecordPart, Part, PartManager
    }
}
