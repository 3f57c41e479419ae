/*
 * Orders constants by nothing, value, name or caption.
 */
namespace Framework.Project.Info
{
    public enum CConstantOrderType
    {
        None = 0,
        Value = 1,
        Name = 2,
        Caption = 3
    }
}
