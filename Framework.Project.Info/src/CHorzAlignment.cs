/*
 * Horizontal alignment: Default 0, Near 1, Center 2, Far 3.
 */
namespace Framework.Project.Info {
    public enum CHorzAlignment {
        Default, 
        Near,
        Center, 
        Far
    }
}
