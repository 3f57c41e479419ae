/*
 * Part table grid kinds, from Grid 0 to PopupChooseGrid 3.
 */
namespace Framework.Project.Info {
    public enum CPartTableGridType {
        Grid = 0, 
        ChooseGrid = 1, 
        DropDownGrid = 2, 
        PopupChooseGrid = 3
    }
}
