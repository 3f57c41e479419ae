/*
 * Report kinds: Project is 0 and User is 1.
 */
namespace Framework.Project.Info {
    public enum CReportKind {
        Project, 
        User
    }
}
