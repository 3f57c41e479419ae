/*
 * Delegate type for a parameterless callback that returns a Boolean.
 */
namespace Framework.Utils
{
    public delegate bool CNoParamBoolDelegate();
}
