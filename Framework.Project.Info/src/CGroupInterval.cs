/*
 * Group intervals: Default is 0, and counting on from Value = 1 gives Date 2 up to Alphabetical 6.
 */
namespace Framework.Project.Info {
    public enum CGroupInterval {
        Default, 
        Value = 1, 
        Date, 
        DateMonth, 
        DateYear, DateRange, Alphabetical
    }
}
