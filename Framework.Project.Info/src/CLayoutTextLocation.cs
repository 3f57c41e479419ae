/*
 * Layout text positions: Default is 0, then Left, Right, Top and Bottom are 1 to 4.
 */
namespace Framework.Project.Info {
    public enum CLayoutTextLocation {
        Default = 0, 
        Left = 1, 
        Right = 2, 
        Top = 3, 
        Bottom = 4
    }
}
