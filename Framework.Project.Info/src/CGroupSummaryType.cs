/*
 * Group summary modes with explicit numbers: None 0, Rollup 1, Cube 2.
 */
namespace Framework.Project.Info {
    public enum CGroupSummaryType {
        None = 0, 
        Rollup = 1, 
        Cube = 2
    }
}
