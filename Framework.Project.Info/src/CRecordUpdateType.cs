/*
 * Record update granularity: Field is 0 and Row is 1.
 */
namespace Framework.Project.Info {
    public enum CRecordUpdateType {
        Field = 0, 
        Row = 1
    }
}
