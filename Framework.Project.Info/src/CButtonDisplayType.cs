/*
 * Whether a button shows caption and glyph, caption only, or glyph only.
 */
namespace Framework.Project.Info
{
    public enum CButtonDisplayType
    {
        CaptionGlyph = 0,
        Caption = 1,
        Glyph = 2
    }
}
