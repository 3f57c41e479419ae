/*
 * Sort directions: Ascending is 0 and Descending is 1.
 */
namespace Framework.Project.Info {
    public enum COrderType {
        Ascending = 0, 
        Descending = 1
    }
}
