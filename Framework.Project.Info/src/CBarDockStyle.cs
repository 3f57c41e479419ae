/*
 * Docking sides for a bar, with None meaning not docked.
 */
namespace Framework.Project.Info
{
    public enum CBarDockStyle
    {
        None = 0,
        Left = 1,
        Top = 2,
        Right = 3,
        Bottom = 4
    }
}
