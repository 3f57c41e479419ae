/*
 * Ordering modes: Default 0, Value 1, DisplayText 2, Custom 3.
 */
namespace Framework.Project.Info {
    public enum COrderMode {
        Default = 0, 
        Value = 1,
        DisplayText = 2,
        Custom = 3
    }
}
