/*
 * Layout size constraints are either Default 0 or Custom 1.
 */
namespace Framework.Project.Info {
    public enum CLayoutSizeConstraintsType {
        Default, 
        Custom
    }
}
