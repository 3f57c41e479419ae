/*
 * Truncation sides: None 0, Right 1, Left 2, RightAndLeft 3.
 */
namespace Framework.Project.Info {
    public enum CTruncateType
    {
        None = 0,
        Right = 1,
        Left = 2,
        RightAndLeft = 3
    }
}
