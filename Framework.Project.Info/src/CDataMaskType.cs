/*
 * Edit mask kinds, including date time, numeric, regular expression and custom masks.
 */
namespace Framework.Project.Info
{
    public enum CDataMaskType
    {
        None = 0,
        DateTime = 1,
        DateTimeAdvancingCaret = 2,
        Numeric = 3,
        RegEx = 4,
        Regular = 5,
        Simple = 6,
        Custom = 7
    }
}
