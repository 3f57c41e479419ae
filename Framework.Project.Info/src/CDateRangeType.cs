/*
 * Names preset date ranges, numbered implicitly from Yesterday 0 to Last90Days 23, so inserting a
 * member shifts every later number.
 */
namespace Framework.Project.Info {
    public enum CDateRangeType {
        Yesterday, Today, Tomorrow,
        LastWeek, LastMonth, LastQuarter, LastYear,
        ThisWeek, ThisMonth, ThisQuarter, ThisYear,
        NextWeek, NextMonth, NextQuarter, NextYear,
        FirstQuarter, SecondQuarter, ThirdQuarter, ForthQuarter,
        Last7Days, Last15Days, Last30Days,
        Last60Days, Last90Days
    }
}
