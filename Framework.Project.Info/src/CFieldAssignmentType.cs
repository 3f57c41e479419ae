/*
 * Field assignment kinds, numbered by order: Increase 0, Decrease 1, Equalize 2.
 */
namespace Framework.Project.Info {
    public enum CFieldAssignmentType {
        Increase, 
        Decrease, 
        Equalize
    }
}
