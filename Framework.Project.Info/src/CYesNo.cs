/*
 * Plain yes or no, where No is 0 and Yes is 1.
 */
namespace Framework.Project.Info {
    public enum CYesNo {
        No,
        Yes
    }
}
