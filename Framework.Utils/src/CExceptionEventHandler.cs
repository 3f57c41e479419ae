/*
 * Delegate type for events that report an exception through CExceptionEventArgs.
 */
namespace Framework.Utils
{
    public delegate void CExceptionEventHandler(object sender, CExceptionEventArgs e);
}
