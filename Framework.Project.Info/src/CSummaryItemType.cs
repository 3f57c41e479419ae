/*
 * Summary functions, numbered explicitly from None 0 to Custom 6.
 */
namespace Framework.Project.Info {
    public enum CSummaryItemType {
        None = 0, 
        Sum = 1, 
        Min = 2, 
        Max = 3, 
        Count = 4,
        Average = 5,
        Custom = 6
    }
}
