/*
 * Requirement levels: NotRequired 0, Required 1, WarnRequired 2.
 */
namespace Framework.Project.Info {
    public enum CRequirementType {
        NotRequired = 0, 
        Required = 1, 
        WarnRequired = 2
    }
}
