/*
 * Part modes: View is 0 and Edit is 1.
 */
namespace Framework.Project.Info {
    public enum CPartMode {
        View = 0, 
        Edit = 1
    }
}
