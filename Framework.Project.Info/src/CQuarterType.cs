/*
 * Quarters of a year, numbered explicitly from First 0 to Forth 3.
 */
namespace Framework.Project.Info {
    public enum CQuarterType {
        First = 0, 
        Second = 1, 
        Third = 2, 
        Forth = 3
    }
}
