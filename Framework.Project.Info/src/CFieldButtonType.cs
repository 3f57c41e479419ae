/*
 * Field button kinds, 18 members numbered implicitly from Glyph 0 to Down 17.
 */
namespace Framework.Project.Info {
    public enum CFieldButtonType {
        Glyph, Ellipsis, Delete, Ok,
        Plus, Minus, Redo, Undo,
        Close, 
        SpinRight, SpinLeft, SpinDown, SpinUp,
        Combo,
        Right, Left, Up, Down
    }
}
