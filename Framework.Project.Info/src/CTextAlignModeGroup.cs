/*
 * Group text alignment modes; AutoSize 2 and CustomSize 3 carry the same numbers as in
 * CTextAlignMode.
 */
namespace Framework.Project.Info {
    public enum CTextAlignModeGroup {
        UseParentOptions,
        AlignLocal,
        AutoSize,
        CustomSize
    }
}
