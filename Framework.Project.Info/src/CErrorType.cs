/*
 * Error severities from Default 0 through Information and Warning to Critical 3.
 */
namespace Framework.Project.Info {
    public enum CErrorType {
        Default,
        Information,
        Warning,
        Critical
    }
}
