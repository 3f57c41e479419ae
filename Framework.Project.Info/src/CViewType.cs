/*
 * View kinds, from View 0 to UnitedView 3, each one lower than its number in CProjectObjectType.
 */
namespace Framework.Project.Info {
    public enum CViewType {
        View, ManagedView, UnManagedView, UnitedView
    }
}
