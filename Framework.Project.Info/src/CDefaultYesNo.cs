/*
 * Yes or no with a fallback, where Default is 0, No 1 and Yes 2.
 */
namespace Framework.Project.Info {
    public enum CDefaultYesNo {
        Default,
        No,
        Yes
    }
}
