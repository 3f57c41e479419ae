/*
 * Per-field access levels with explicit numbers: Default 0, ViewEdit 1, View 2, None 3.
 */
namespace Framework.Project.Info {
    public enum CFieldAccessLevel {
        Default = 0,
        ViewEdit = 1,
        View = 2, 
        None = 3
    }
}
