/*
 * Record selection modes: All 0, Distinct 1, DistinctRow 2.
 */
namespace Framework.Project.Info {
    public enum CRecordSelectionType {
        All, 
        Distinct, 
        DistinctRow
    }
}
