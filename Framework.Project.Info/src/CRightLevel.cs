/*
 * Right levels: Project 0, Company 1, Period 2.
 */
namespace Framework.Project.Info {
    public enum CRightLevel {
        Project,
        Company,
        Period
    }
}
