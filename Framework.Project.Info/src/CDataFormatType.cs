/*
 * Format kinds for data: none, numeric, date time or custom.
 */
namespace Framework.Project.Info
{
    public enum CDataFormatType
    {
        None = 0,
        Numeric = 1,
        DateTime = 2,
        Custom = 3
    }
}
