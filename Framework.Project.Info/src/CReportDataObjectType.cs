/*
 * Report data object kinds, numbered from Table 0 to PartManager 7.
 */
namespace Framework.Project.Info {
    public enum CReportDataObjectType {
        Table, View, ManagedView, UnManagedView, UnitedView, Procedure, 
        Part, PartManager
    }
}
