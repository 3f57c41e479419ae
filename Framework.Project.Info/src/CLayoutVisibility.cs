/*
 * Layout visibility modes, numbered explicitly from Always 0 to OnlyInRuntime 3.
 */
namespace Framework.Project.Info {
    public enum CLayoutVisibility {
        Always = 0, 
        Never = 1, 
        OnlyInCustomization = 2, 
        OnlyInRuntime = 3
    }
}
