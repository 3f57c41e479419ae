/*
 * Accessibility override: Default 0, Accessible 1, InAccessible 2.
 */
namespace Framework.Project.Info {
    public enum CObjectAccessible {
        Default = 0, 
        Accessible = 1, 
        InAccessible = 2
    }
}
