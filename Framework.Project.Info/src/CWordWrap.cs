/*
 * Word wrap modes: Default 0, NoWrap 1, Wrap 2.
 */
namespace Framework.Project.Info {
    public enum CWordWrap {
        Default, 
        NoWrap, 
        Wrap
    }
}
