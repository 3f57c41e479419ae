/*
 * Vertical alignment: Default 0, Top 1, Center 2, Bottom 3.
 */
namespace Framework.Project.Info {
    public enum CVertAlignment {
        Default, 
        Top, 
        Center, 
        Bottom
    }
}
