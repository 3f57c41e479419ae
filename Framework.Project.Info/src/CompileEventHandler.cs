/*
 * Handler signature for compile events, whose data comes in CCompileEventArgs.
 */
namespace Framework.Project.Info
{
    public delegate void CCompileEventHandler(object sender, CCompileEventArgs e);
}
