/*
 * Record list form modes: List is 0 and Choose is 1.
 */
namespace Framework.Project.Info {
    public enum CRecordListFormMode {
        List = 0, 
        Choose = 1
    }
}
