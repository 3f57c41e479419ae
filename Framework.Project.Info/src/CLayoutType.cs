/*
 * Layout directions: Horizontal is 0 and Vertical is 1.
 */
namespace Framework.Project.Info {
    public enum CLayoutType {
        Horizontal = 0, 
        Vertical = 1
    }
}
