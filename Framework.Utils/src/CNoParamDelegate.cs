/*
 * Delegate type for a parameterless callback with no return value.
 */
namespace Framework.Utils
{
    public delegate void CNoParamDelegate();
}
