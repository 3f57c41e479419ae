/*
 * Two authority priority levels: low, valued 0, and high, valued 1.
 */
namespace Framework.Project.Info
{
    public enum CAuthorityPriority
    {
        LowAuthority = 0,
        HighAuthority = 1
    }
}
