/*
 * Designable object kinds: Form is 0 and Report is 1.
 */
namespace Framework.Project.Info {
    public enum CDesignObjectType {
        Form, 
        Report
    }
}
