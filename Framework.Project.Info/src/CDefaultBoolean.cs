/*
 * Three-way boolean with a fallback: True is 0, False 1 and Default 2.
 */
namespace Framework.Project.Info {
    public enum CDefaultBoolean {
        True,
        False,
        Default
    }
}
