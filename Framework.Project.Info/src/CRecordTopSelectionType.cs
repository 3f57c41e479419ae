/*
 * Top-record selection modes: None 0, Unit 1, Percent 2.
 */
namespace Framework.Project.Info {
    public enum CRecordTopSelectionType {
        None = 0, 
        Unit = 1, 
        Percent = 2
    }
}
