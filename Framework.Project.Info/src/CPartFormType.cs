/*
 * Part form kinds: Layout is 0 and Hardcoded is 1.
 */
namespace Framework.Project.Info {
    public enum CPartFormType {
        Layout = 0, 
        Hardcoded = 1
    }
}
