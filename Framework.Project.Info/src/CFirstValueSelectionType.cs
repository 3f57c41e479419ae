/*
 * First-value selection modes with explicit numbers: None 0, FirstValue 1, FirstSingleValue 2.
 */
namespace Framework.Project.Info {
    public enum CFirstValueSelectionType {
        None = 0, 
        FirstValue = 1, 
        FirstSingleValue = 2
    }
}
