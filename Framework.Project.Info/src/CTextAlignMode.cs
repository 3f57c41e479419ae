/*
 * Text alignment modes, numbered from AlignInLayoutControl 0 to CustomSize 3.
 */
namespace Framework.Project.Info {
    public enum CTextAlignMode {
        AlignInLayoutControl,
        AlignInGroups,
        AutoSize,
        CustomSize
    }
}
