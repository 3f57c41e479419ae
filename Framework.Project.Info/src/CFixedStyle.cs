/*
 * Fixed styles with explicit numbers: None 0, Left 1, Right 2.
 */
namespace Framework.Project.Info {
    public enum CFixedStyle {
        None = 0,
        Left = 1,
        Right = 2
    }
}
