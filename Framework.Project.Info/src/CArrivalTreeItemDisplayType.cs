/*
 * Lists how an arrival tree item is shown: standard, caption, menu caption, or caption with glyph.
 */
namespace Framework.Project.Info
{
    public enum CArrivalTreeItemDisplayType
    {
        Standard = 0,
        Caption = 1,
        CaptionInMenu = 2,
        CaptionGlyph = 3
    }
}
