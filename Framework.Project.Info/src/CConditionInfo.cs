/*
 * Holds a tree of filter conditions over a field list, and evaluates, builds, merges and persists
 * that tree. Static tables list the compare operators allowed for each data type and their display
 * texts. Static helpers turn relative date operators into start and end ranges and compare single
 * values. CompareRow walks the tree: each active item is tested against a DataRow column, each
 * usable group recurses, and the list's logic operator combines the results and stops early when
 * it can. Save flattens the tree into three DataTables (condition, items, groups) linked by group
 * No and writes them as XML; Load reads them back and relinks items and groups in separate passes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Framework.Serialization;
using Framework.Utils;

namespace Framework.Project.Info
{
    /// <summary>
    /// The class is itself the top-level item list, so its own LogicOperator and Active act as the
    /// root group. DataTypeOperators and DefaultDataTypeOperators both have 17 entries, and each
    /// default is in the operator set at the same position; for example, position 9 pairs
    /// DateOperators with ThisWeek. GuidOperators is the same array instance as TextOperators, so
    /// changing an element of one changes the other. NullValueOperators holds the operators whose
    /// format texts have no {0} slot, since they take no compared value.
    /// </summary>
    public class CConditionInfo : CConditionItemInfoList
    {
        #region Static Members
        // Operatorlerin Metin Değerleri
        public static string[] CompareOperatorTexts = new string[] {
            "eşittir",              // Equals Operator
            "eşit değildir",        // Not Equals Operator
            "küçüktür",             // Less Than Operator
            "küçük eşittir",        // Less Than Or Equals Operator
            "büyüktür",             // Greater Than Operator
            "büyük eşittir",        // Greater Than Or Equals Operator
            "boşluktur",            // Is Null
            "boşluk değildir",      // Is Not Null
            "benzer",               // Like Operator
            "benzemez",             // Not Like Operator
            "başlar",               // Begin With Operator
            "başlamaz",             // Not Begin With Operator
            "biter",                // End With Operator
            "bitmez",               // Not End With Operator
            "içerir",               // Include Operator
            "içermez",              // Not Include Operator
            "arasındadır",          // Between Operator
            "arasında değildir",    // Not Between Operator
            "içindedir",            // In List Operator
            "içinde değildir",      // Not In List Operator
            "dündür",               // Yesterday Operator
            "bugündür",             // Today Operator
            "yarındır",             // Tomorrow Operator
            "geçen haftadır",       // Last Week Operator
            "geçen aydır",          // Last Month Operator
            "geçen çeyrektir",      // Last Quarter Operator
            "geçen yıldır",         // Last Year Operator
            "bu haftadır",          // This Week Operator
            "bu aydır",             // This Month Operator
            "bu çeyrektir",         // This Quarter Operator
            "bu yıldır",            // This Year Operator
            "sonraki haftadır",     // Next Week Operator
            "sonraki aydır",        // Next Month Operator
            "sonraki çeyrektir",    // Next Quarter Operator
            "sonraki yıldır",       // Next Year Operator
            "ilk çeyrektir",        // First Quarter Operator
            "ikinci çeyrektir",     // Second Quarter Operator
            "üçüncü çeyrektir",     // Third Quarter Operator
            "dördüncü çeyrektir",   // Forth Quarter Operator
            "son 7 gündür",         // Last 7 Days Operator
            "son 15 gündür",        // Last 15 Days Operator
            "son 30 gündür",        // Last 30 Days Operator
            "son 60 gündür",        // Last 60 Days Operator
            "son 90 gündür",        // Last 90 Days Operator
        };

        // Operatorlerin Formatlı Metin Değerleri
        public static string[] CompareOperatorFormatTexts = new string[] {
                "eşittir {0}",
                "eşit değildir {0}",
                "küçüktür {0}",
                "küçük eşittir {0}",
                "büyüktür {0}",
                "büyük eşittir {0}",
                "boşluktur",
                "boşluk değildir",
                "{0}'ya benzer",
                "{0}'ya benzemez",
                "{0} ile başlar",
                "{0} ile başlamaz",
                "{0} ile biter",
                "{0} ile bitmez",
                "{0} içerir",
                "{0} içermez",
                "{0} arasındadır",
                "{0} arasında değildir",
                "{0} içindedir",
                "{0} içinde değildir",
                "dündür",
                "bugündür",
                "yarındır",
                "geçen haftadır",
                "geçen aydır",
                "geçen çeyrektir",
                "geçen yıldır",
                "bu haftadır",
                "bu aydır",
                "bu çeyrektir",
                "bu yıldır",
                "sonraki haftadır",
                "sonraki aydır",
                "sonraki çeyrektir",
                "sonraki yıldır",
                "ilk çeyrektir",
                "ikinci çeyrektir",
                "üçüncü çeyrektir",
                "dördüncü çeyrektir",
                "son 7 gündür",
                "son 15 gündür",
                "son 30 gündür",
                "son 60 gündür",
                "son 90 gündür",
        };

        // Mantıksal Operatorlerin Metin Değerleri
        public static string[] LogicOperatorTexts = new string[] {
            "ve",
            "veya",
            "ve değil",
            "veya değil",
        };

        // Mantıksal Operatorlerin Formatlı Metin Değerleri
        public static string[] LogicOperatorFormatTexts = new string[] {
            "ve {0}",
            "veya {0}",
            "ve değil {0}",
            "veya değil {0}",
        };

        // Çeyreklerin Başlangıç Ayları
        public static int[] QuarterStartMonths = new int[] { 1, 4, 7, 10 };

        // Değil Operatorün Metin Değeri
        public static string NotOperatorText = "değil";

        // Basit Operatörler
        public static CCompareOperator[] TextOperators = new CCompareOperator[] {
            CCompareOperator.Equal,
            CCompareOperator.NotEqual,
            CCompareOperator.Less,
            CCompareOperator.LessEqual,
            CCompareOperator.Great,
            CCompareOperator.GreatEqual,
            CCompareOperator.IsNull,
            CCompareOperator.NotIsNull,
            CCompareOperator.Begin,
            CCompareOperator.NotBegin,
            CCompareOperator.End,
            CCompareOperator.NotEnd,
            CCompareOperator.Include,
            CCompareOperator.NotInclude,
            CCompareOperator.Between,
            CCompareOperator.NotBetween,
            CCompareOperator.InList,
            CCompareOperator.NotInList,
        };

        // Memo Operatörleri
        public static CCompareOperator[] MemoOperators = new CCompareOperator[] {
            CCompareOperator.IsNull,
            CCompareOperator.NotIsNull,
            CCompareOperator.Like,
            CCompareOperator.NotLike,
            CCompareOperator.Begin,
            CCompareOperator.NotBegin,
            CCompareOperator.End,
            CCompareOperator.NotEnd,
            CCompareOperator.Include,
            CCompareOperator.NotInclude,
        };

        // Sayı Operatörleri
        public static CCompareOperator[] NumericOperators = new CCompareOperator[] {
            CCompareOperator.Equal,
            CCompareOperator.NotEqual,
            CCompareOperator.Less,
            CCompareOperator.LessEqual,
            CCompareOperator.Great,
            CCompareOperator.GreatEqual,
            CCompareOperator.IsNull,
            CCompareOperator.NotIsNull,
            CCompareOperator.Between,
            CCompareOperator.NotBetween,
            CCompareOperator.InList,
            CCompareOperator.NotInList,
        };

        // Tarih Operatörleri
        public static CCompareOperator[] DateOperators = new CCompareOperator[] {
            CCompareOperator.Equal,
            CCompareOperator.NotEqual,
            CCompareOperator.Less,
            CCompareOperator.LessEqual,
            CCompareOperator.Great,
            CCompareOperator.GreatEqual,
            CCompareOperator.IsNull,
            CCompareOperator.NotIsNull,
            CCompareOperator.Between,
            CCompareOperator.NotBetween,
            CCompareOperator.InList,
            CCompareOperator.NotInList,
            CCompareOperator.Yesterday,
            CCompareOperator.Today,
            CCompareOperator.Tomorrow,
            CCompareOperator.LastWeek,
            CCompareOperator.LastMonth,
            CCompareOperator.LastQuarter,
            CCompareOperator.LastYear,
            CCompareOperator.ThisWeek,
            CCompareOperator.ThisMonth,
            CCompareOperator.ThisQuarter,
            CCompareOperator.ThisYear,
            CCompareOperator.NextWeek,
            CCompareOperator.NextMonth,
            CCompareOperator.NextQuarter,
            CCompareOperator.NextYear,
            CCompareOperator.FirstQuarter,
            CCompareOperator.SecondQuarter,
            CCompareOperator.ThirdQuarter,
            CCompareOperator.ForthQuarter,
            CCompareOperator.Last7Days,
            CCompareOperator.Last15Days,
            CCompareOperator.Last30Days,
            CCompareOperator.Last60Days,
            CCompareOperator.Last90Days,
    };

        // Boolean Operatörleri
        public static CCompareOperator[] BoolOperators = new CCompareOperator[] {
            CCompareOperator.Equal,
            CCompareOperator.NotEqual,
            CCompareOperator.Less,
            CCompareOperator.LessEqual,
            CCompareOperator.Great,
            CCompareOperator.GreatEqual,
            CCompareOperator.IsNull,
            CCompareOperator.NotIsNull,
        };

        // BLOB Operatörleri
        public static CCompareOperator[] BinaryOperators = new CCompareOperator[] {
            CCompareOperator.IsNull,
            CCompareOperator.NotIsNull,
        };

        // Guid operatörleri
        public static CCompareOperator[] GuidOperators = TextOperators;

        // Null değer alanlarında kullanılan Operatörler
        public static CCompareOperator[] NullValueOperators = new CCompareOperator[] {
            CCompareOperator.IsNull,
            CCompareOperator.NotIsNull,
            CCompareOperator.Yesterday,
            CCompareOperator.Today,
            CCompareOperator.Tomorrow,
            CCompareOperator.LastWeek,
            CCompareOperator.LastMonth,
            CCompareOperator.LastQuarter,
            CCompareOperator.LastYear,
            CCompareOperator.ThisWeek,
            CCompareOperator.ThisMonth,
            CCompareOperator.ThisQuarter,
            CCompareOperator.ThisYear,
            CCompareOperator.NextWeek,
            CCompareOperator.NextMonth,
            CCompareOperator.NextQuarter,
            CCompareOperator.NextYear,
            CCompareOperator.FirstQuarter,
            CCompareOperator.SecondQuarter,
            CCompareOperator.ThirdQuarter,
            CCompareOperator.ForthQuarter,
            CCompareOperator.Last7Days,
            CCompareOperator.Last15Days,
            CCompareOperator.Last30Days,
            CCompareOperator.Last60Days,
            CCompareOperator.Last90Days,
        };

        // Fiels tipine göre Operatorler
        public static CCompareOperator[][] DataTypeOperators = new CCompareOperator[][] { TextOperators, NumericOperators,
                                                                  NumericOperators, NumericOperators, NumericOperators,
                                                                  NumericOperators, NumericOperators, NumericOperators,
                                                                  NumericOperators, DateOperators, NumericOperators,
                                                                  DateOperators, BoolOperators, MemoOperators,
                                                                  BinaryOperators, BinaryOperators, GuidOperators};

        // Varsayılan Koşulların Operatörleri
        public static CCompareOperator[] DefaultDataTypeOperators = new CCompareOperator[] {
            CCompareOperator.Begin,
            CCompareOperator.Equal,
            CCompareOperator.Equal,
            CCompareOperator.Equal,
            CCompareOperator.Equal,
            CCompareOperator.Equal,
            CCompareOperator.Equal,
            CCompareOperator.Equal,
            CCompareOperator.Equal,
            CCompareOperator.ThisWeek,
            CCompareOperator.Equal,
            CCompareOperator.ThisWeek,
            CCompareOperator.Equal,
            CCompareOperator.Begin,
            CCompareOperator.IsNull,
            CCompareOperator.IsNull,
            CCompareOperator.Equal,
        };

        /// <summary>
        /// True only for NotAnd and NotOr; CompareRow uses it to negate each child's result before
        /// combining.
        /// </summary>
        public static bool IsNegativeLogicOperator(CLogicOperator Operator)
        {
            return (Operator == CLogicOperator.NotAnd) || (Operator == CLogicOperator.NotOr);
        }

        /// <summary>
        /// Strips the negation so the combining rule can be chosen: NotAnd maps to And, NotOr to
        /// Or, and any other value comes back unchanged.
        /// </summary>
        public static CLogicOperator GetPositiveLogicOperator(CLogicOperator Operator)
        {
            if (Operator == CLogicOperator.NotAnd)
                return CLogicOperator.And;
            else
                if (Operator == CLogicOperator.NotOr)
                    return CLogicOperator.Or;
                else
                    return Operator;
        }

        /// <summary>
        /// Maps a date to its calendar quarter using QuarterStartMonths (months 1, 4, 7, 10); only
        /// the month is read.
        /// </summary>
        public static CQuarterType GetQuarter(DateTime Date)
        {
            // Tests from the last quarter start downward, so the first start month that the date's
            // month reaches wins: month 8 is below 10 but at least 7, giving Third.
            if (Date.Month >= QuarterStartMonths[3])
                return CQuarterType.Forth;
            else
                if (Date.Month >= QuarterStartMonths[2])
                    return CQuarterType.Third;
                else
                    if (Date.Month >= QuarterStartMonths[1])
                        return CQuarterType.Second;
                    else
                        return CQuarterType.First;
        }

        /// <summary>
        /// The quarter value, cast to int, indexes QuarterStartMonths, so its four values are
        /// expected to be 0 to 3 in order.
        /// </summary>
        public static void GetQuarterRange(CQuarterType Value, int Year, ref DateTime StartDate, ref DateTime EndDate)
        {
            // Start is midnight on the first day of the quarter's first month.
            StartDate = new DateTime(Year, QuarterStartMonths[(int)(Value)], 1);
            // End is the last day of the quarter's third month (start month + 2) plus
            // CUtils.LessThanDaySpan, so times on that day fall inside. Example: Third in year Y
            // starts on month 7 day 1 and ends on month 9 day 30 plus the span.
            EndDate = new DateTime(Year, QuarterStartMonths[(int)(Value)] + 2, DateTime.DaysInMonth(Year, QuarterStartMonths[(int)(Value)] + 2)) + CUtils.LessThanDaySpan;
        }

        /// <summary>
        /// Covers a window of Days calendar days that ends today, with both ends included.
        /// </summary>
        public static void GetDayRange(int Days, ref DateTime StartDate, ref DateTime EndDate)
        {
            // Days - 1 is subtracted because today counts as one of the days: Days 7 starts six
            // days back.
            StartDate = DateTime.Today.AddDays(-(Days - 1));
            // The end reaches into today by adding LessThanDaySpan to today's midnight, matching
            // the other range helpers.
            EndDate = DateTime.Today + CUtils.LessThanDaySpan;
        }

        /// <summary>
        /// Fills StartDate and EndDate for a range relative to the local date at call time. Every
        /// end is a day's midnight plus CUtils.LessThanDaySpan. A value that neither switch handles
        /// leaves both refs as they were passed in.
        /// </summary>
        public static void GetDateRange(CDateRangeType Value, ref DateTime StartDate, ref DateTime EndDate)
        {
            // Today is read once, so every case works from the same date even if the clock passes
            // midnight during the call.
            DateTime Today = DateTime.Today;
            int WeekDayNo = (int)(Today.DayOfWeek);
            // DayOfWeek gives Sunday as 0; turning it into 7 numbers the week Monday 1 to Sunday
            // 7, so the weeks here run Monday to Sunday.
            if (WeekDayNo == 0) WeekDayNo = 7;

            switch (Value)
            {
                case CDateRangeType.Yesterday:
                    StartDate = Today.AddDays(-1);
                    EndDate = StartDate + CUtils.LessThanDaySpan;
                    break;
                case CDateRangeType.Today:
                    StartDate = Today;
                    EndDate = StartDate + CUtils.LessThanDaySpan;
                    break;
                case CDateRangeType.Tomorrow:
                    StartDate = Today.AddDays(1);
                    EndDate = StartDate + CUtils.LessThanDaySpan;
                    break;
                case CDateRangeType.LastWeek:
                    // For a Wednesday (WeekDayNo 3) this goes back 9 days: two days to this Monday
                    // and seven more to the previous Monday.
                    StartDate = Today.AddDays(-WeekDayNo - 6);
                    EndDate = StartDate.AddDays(6) + CUtils.LessThanDaySpan;
                    break;
                case CDateRangeType.LastMonth:
                    int Year = Today.Year;
                    // Going back one month from month 1 gives 0, which becomes month 12 of the
                    // prior year.
                    int Month = Today.Month - 1;
                    if (Month == 0)
                    {
                        Year--;
                        Month = 12;
                    }
                    StartDate = new DateTime(Year, Month, 1);
                    // Adding the month's day count minus one lands on its last day; for example,
                    // 29 days in month 2 of a leap year gives day 29.
                    EndDate = StartDate.AddDays(DateTime.DaysInMonth(Year, Month) - 1) + CUtils.LessThanDaySpan;
                    break;
                case CDateRangeType.LastYear:
                    StartDate = new DateTime(Today.Year - 1, 1, 1);
                    EndDate = new DateTime(StartDate.Year, 12, 31) + CUtils.LessThanDaySpan;
                    break;
                case CDateRangeType.ThisWeek:
                    // A Wednesday (3) moves back 2 days to Monday; a Monday stays where it is.
                    StartDate = Today.AddDays(-WeekDayNo + 1);
                    EndDate = StartDate.AddDays(6) + CUtils.LessThanDaySpan;
                    break;
                case CDateRangeType.ThisMonth:
                    StartDate = new DateTime(Today.Year, Today.Month, 1);
                    EndDate = StartDate.AddDays(DateTime.DaysInMonth(Today.Year, Today.Month) - 1) + CUtils.LessThanDaySpan;
                    break;
                case CDateRangeType.ThisYear:
                    StartDate = new DateTime(Today.Year, 1, 1);
                    EndDate = new DateTime(StartDate.Year, 12, 31) + CUtils.LessThanDaySpan;
                    break;
                case CDateRangeType.NextWeek:
                    // 8 - WeekDayNo is the distance to next Monday: a Wednesday moves ahead 5
                    // days, a Sunday (7) moves ahead 1.
                    StartDate = Today.AddDays(8 - WeekDayNo);
                    EndDate = StartDate.AddDays(6) + CUtils.LessThanDaySpan;
                    break;
                case CDateRangeType.NextMonth:
                    Year = Today.Year;
                    Month = Today.Month + 1;
                    // Month 12 + 1 becomes month 1 of the next year.
                    if (Month == 13)
                    {
                        Year++;
                        Month = 1;
                    }
                    StartDate = new DateTime(Year, Month, 1);
                    EndDate = StartDate.AddDays(DateTime.DaysInMonth(Year, Month) - 1) + CUtils.LessThanDaySpan;
                    break;
                case CDateRangeType.NextYear:
                    StartDate = new DateTime(Today.Year + 1, 1, 1);
                    EndDate = new DateTime(StartDate.Year, 12, 31) + CUtils.LessThanDaySpan;
                    break;
                // The rolling day windows share GetDayRange and end today rather than at a period
                // boundary.
                case CDateRangeType.Last7Days:
                    GetDayRange(7, ref StartDate, ref EndDate);
                    break;
                case CDateRangeType.Last15Days:
                    GetDayRange(15, ref StartDate, ref EndDate);
                    break;
                case CDateRangeType.Last30Days:
                    GetDayRange(30, ref StartDate, ref EndDate);
                    break;
                case CDateRangeType.Last60Days:
                    GetDayRange(60, ref StartDate, ref EndDate);
                    break;
                case CDateRangeType.Last90Days:
                    GetDayRange(90, ref StartDate, ref EndDate);
                    break;
                default:
                    // The remaining values are the quarter ranges; all of them start from today's
                    // quarter and year, computed once here.
                    CQuarterType Quarter = GetQuarter(Today);
                    Year = Today.Year;
                    switch (Value)
                    {
                        case CDateRangeType.LastQuarter:
                            // Going back from the first quarter wraps to the fourth quarter of the
                            // previous year; otherwise the quarter value steps down by one, which
                            // relies on the quarter values being consecutive.
                            if (Quarter == CQuarterType.First)
                            {
                                Quarter = CQuarterType.Forth;
                                Year--;
                            }
                            else
                                Quarter = (CQuarterType)((int)(Quarter) - 1);
                            GetQuarterRange(Quarter, Year, ref StartDate, ref EndDate);
                            break;
                        case CDateRangeType.ThisQuarter:
                            GetQuarterRange(Quarter, Year, ref StartDate, ref EndDate);
                            break;
                        case CDateRangeType.NextQuarter:
                            // Going forward from the fourth quarter wraps to the first quarter of
                            // the next year.
                            if (Quarter == CQuarterType.Forth)
                            {
                                Quarter = CQuarterType.First;
                                Year++;
                            }
                            else
                                Quarter = (CQuarterType)((int)(Quarter) + 1);
                            GetQuarterRange(Quarter, Year, ref StartDate, ref EndDate);
                            break;
                        // The fixed quarters always use the current year, whatever today's quarter
                        // is.
                        case CDateRangeType.FirstQuarter:
                            GetQuarterRange(CQuarterType.First, Year, ref StartDate, ref EndDate);
                            break;
                        case CDateRangeType.SecondQuarter:
                            GetQuarterRange(CQuarterType.Second, Year, ref StartDate, ref EndDate);
                            break;
                        case CDateRangeType.ThirdQuarter:
                            GetQuarterRange(CQuarterType.Third, Year, ref StartDate, ref EndDate);
                            break;
                        case CDateRangeType.ForthQuarter:
                            GetQuarterRange(CQuarterType.Forth, Year, ref StartDate, ref EndDate);
                            break;
                    }
                    break;
            }
        }

        public static void GetDateRange(CCompareOperator Value, ref DateTime StartDate, ref DateTime EndDate)
        {
            // Shifts the compare operator so that Yesterday maps to the first CDateRangeType
            // value. This relies on the date operators from Yesterday onward being in the same
            // order as CDateRangeType.
            GetDateRange(((CDateRangeType)((int)(Value) - (int)(CCompareOperator.Yesterday))), ref StartDate, ref EndDate);
        }

        /// <summary>
        /// Tests Value1 (the row value) against Value2 (the condition value) for one operator.
        /// Unmatched combinations fall through to a final false, and so do operators with no branch
        /// here, such as Like and NotLike. DataType is used only for the null replacement before
        /// the ordering, text and date tests.
        /// </summary>
        public static bool CompareValues(CCompareOperator Operator, Type DataType, object Value1, object Value2)
        {
            switch (Operator)
            {
                case CCompareOperator.Equal:
                    // Equality uses object.Equals with no conversion, so values of different
                    // runtime types never match: a boxed int 5 is not equal to a boxed decimal 5.
                    // Two nulls are equal.
                    return object.Equals(Value1, Value2);
                case CCompareOperator.NotEqual:
                    return !object.Equals(Value1, Value2);
                case CCompareOperator.IsNull:
                    // Null checks look at Value1 only; Value2 is ignored.
                    return CUtils.IsNull(Value1);
                case CCompareOperator.NotIsNull:
                    return !CUtils.IsNull(Value1);
            }

            switch (Operator)
            {
                case CCompareOperator.Between:
                case CCompareOperator.NotBetween:
                case CCompareOperator.InList:
                case CCompareOperator.NotInList:
                    // Range and list operators need Value2 to be an array; anything else gives
                    // false, even for NotBetween and NotInList.
                    if (!(Value2 is Array))
                        return false;
                    Array Value = Value2 as Array;
                    switch (Operator)
                    {
                        case CCompareOperator.Between:
                        case CCompareOperator.NotBetween:
                            // Fewer than two bounds give false; elements past the second are
                            // ignored.
                            if (Value.Length < 2) return false;
                            // Between is inclusive at both ends and is built from the single-value
                            // operators, so the bounds go through the same null replacement and
                            // typing: 5 with bounds 1 and 10 is true, and so is 10. NotBetween is
                            // the strict opposite: Value1 below the first bound or above the
                            // second.
                            if (Operator == CCompareOperator.Between)
                                return CompareValues(CCompareOperator.GreatEqual, DataType, Value1, Value.GetValue(0)) && CompareValues(CCompareOperator.LessEqual, DataType, Value1, Value.GetValue(1));
                            else
                                return CompareValues(CCompareOperator.Less, DataType, Value1, Value.GetValue(0)) || CompareValues(CCompareOperator.Great, DataType, Value1, Value.GetValue(1));
                        // List membership is delegated to CUtils.Contains with the array and
                        // Value1.
                        case CCompareOperator.InList:
                            return CUtils.Contains(Value, Value1);
                        case CCompareOperator.NotInList:
                            return !CUtils.Contains(Value, Value1);
                    }
                    break;
                default:
                    // Both values pass through CUtils.GetNotNullValue with DataType before any
                    // ordering, text or date test.
                    Value1 = CUtils.GetNotNullValue(Value1, DataType);
                    Value2 = CUtils.GetNotNullValue(Value2, DataType);
                    switch (Operator)
                    {
                        case CCompareOperator.Less:
                        case CCompareOperator.LessEqual:
                        case CCompareOperator.Great:
                        case CCompareOperator.GreatEqual:
                            int CompareResult = 0;
                            // The kind of comparison follows Value1's runtime type. A string uses
                            // String.Compare (culture-aware and case-sensitive), a DateTime uses
                            // DateTime.Compare with Value2 cast to DateTime, and anything else is
                            // converted to decimal. The cast or the conversion throws if Value2
                            // does not fit.
                            if (Value1 is string)
                                CompareResult = String.Compare(Value1 as string, Value2 as string);
                            else
                                if (Value1 is DateTime)
                                    CompareResult = DateTime.Compare((DateTime)(Value1), (DateTime)(Value2));
                                else
                                    CompareResult = Decimal.Compare(Convert.ToDecimal(Value1), Convert.ToDecimal(Value2));

                            // Only the sign of CompareResult matters; for example, Less is true
                            // for any negative result.
                            switch (Operator)
                            {
                                case CCompareOperator.Less:
                                    return CompareResult < 0;
                                case CCompareOperator.LessEqual:
                                    return CompareResult <= 0;
                                case CCompareOperator.Great:
                                    return CompareResult > 0;
                                case CCompareOperator.GreatEqual:
                                    return CompareResult >= 0;
                            }
                            break;
                        case CCompareOperator.Begin:
                        case CCompareOperator.NotBegin:
                        case CCompareOperator.End:
                        case CCompareOperator.NotEnd:
                        case CCompareOperator.Include:
                        case CCompareOperator.NotInclude:
                            // Text tests need Value1 to be a string after null replacement; any
                            // other type gives false, including for the negated operators.
                            if (!(Value1 is string))
                                return false;
                            switch (Operator)
                            {
                                case CCompareOperator.Begin:
                                    // Matching ignores case under the current culture, as do the
                                    // other text tests below.
                                    return (Value1 as string).StartsWith(Value2 as string, StringComparison.CurrentCultureIgnoreCase);
                                case CCompareOperator.NotBegin:
                                    return !(Value1 as string).StartsWith(Value2 as string, StringComparison.CurrentCultureIgnoreCase);
                                case CCompareOperator.End:
                                    return (Value1 as string).EndsWith(Value2 as string, StringComparison.CurrentCultureIgnoreCase);
                                case CCompareOperator.NotEnd:
                                    return !(Value1 as string).EndsWith(Value2 as string, StringComparison.CurrentCultureIgnoreCase);
                                case CCompareOperator.Include:
                                    // Include and NotInclude test whether IndexOf finds Value2
                                    // anywhere in Value1, by comparing its result with -1.
                                    return (Value1 as string).IndexOf(Value2 as string, StringComparison.CurrentCultureIgnoreCase) != -1;
                                case CCompareOperator.NotInclude:
                                    return (Value1 as string).IndexOf(Value2 as string, StringComparison.CurrentCultureIgnoreCase) == -1;
                            }
                            break;
                        case CCompareOperator.Yesterday:
                        case CCompareOperator.Today:
                        case CCompareOperator.Tomorrow:
                        case CCompareOperator.LastWeek:
                        case CCompareOperator.LastMonth:
                        case CCompareOperator.LastQuarter:
                        case CCompareOperator.LastYear:
                        case CCompareOperator.ThisWeek:
                        case CCompareOperator.ThisMonth:
                        case CCompareOperator.ThisQuarter:
                        case CCompareOperator.ThisYear:
                        case CCompareOperator.NextWeek:
                        case CCompareOperator.NextMonth:
                        case CCompareOperator.NextQuarter:
                        case CCompareOperator.NextYear:
                        case CCompareOperator.FirstQuarter:
                        case CCompareOperator.SecondQuarter:
                        case CCompareOperator.ThirdQuarter:
                        case CCompareOperator.ForthQuarter:
                        case CCompareOperator.Last7Days:
                        case CCompareOperator.Last15Days:
                        case CCompareOperator.Last30Days:
                        case CCompareOperator.Last60Days:
                        case CCompareOperator.Last90Days:
                            // Relative date operators need Value1 to be a DateTime; Value2 is not
                            // used.
                            if (!(Value1 is DateTime))
                                return false;
                            DateTime StartDate = DateTime.MinValue, EndDate = DateTime.MinValue;
                            // The range is computed from today's date at call time, so the same
                            // row can match on one day and not on another.
                            GetDateRange(Operator, ref StartDate, ref EndDate);
                            // The check reuses the inclusive Between branch with a two-element
                            // array holding the range ends.
                            return CompareValues(CCompareOperator.Between, DataType, Value1, new object[] { StartDate, EndDate });
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Tests one item against a row. A Normal item compares its field's column with its stored
        /// Value; a FieldComparison item compares that column with the column of the field held in
        /// Value. Any other item type gives false. Indexing the row by a name it lacks throws.
        /// </summary>
        public static bool CompareRow(DataRow Row, CConditionItemInfo Item)
        {
            if (Item.ItemType == CConditionItemType.Normal)
                return CompareValues(Item.Operator, Item.FieldInfo.SystemType, Row[Item.FieldInfo.Name], Item.Value);
            else
                if (Item.ItemType == CConditionItemType.FieldComparison)
                    return CompareValues(Item.Operator, Item.FieldInfo.SystemType, Row[Item.FieldInfo.Name], Row[(Item.Value as CFieldInfo).Name]);
                else
                    return false;
        }

        /// <summary>
        /// Evaluates a list of items and groups against a row using the list's logic operator.
        /// Inactive items and unusable groups are skipped, and an empty or fully skipped list
        /// yields false.
        /// </summary>
        public static bool CompareRow(DataRow Row, CConditionItemInfoList Items)
        {
            bool Result = false;
            // Negation is applied to each child below, so only the plain And or Or rule is kept
            // here.
            CLogicOperator PositiveLogicOperator = GetPositiveLogicOperator(Items.LogicOperator);
            foreach (CBaseConditionItemInfo BaseItem in Items)
            {
                if (BaseItem is CConditionItemInfo)
                {
                    CConditionItemInfo Item = BaseItem as CConditionItemInfo;
                    if (!Item.Active) continue;
                    Result = CompareRow(Row, Item);
                }
                else
                {
                    // Any entry that is not an item is treated as a group.
                    CConditionGroupInfo Group = BaseItem as CConditionGroupInfo;
                    if (!Group.Items.IsUsable()) continue;
                    // A group is evaluated recursively under its own Items.LogicOperator.
                    Result = CompareRow(Row, Group.Items);
                }

                // Negation flips each child's result before combining. Example under NotAnd with
                // children true then false: the first becomes false and the loop returns false at
                // once.
                if (IsNegativeLogicOperator(Items.LogicOperator)) Result = !Result;
                // And stops at the first false and Or at the first true. If the loop finishes,
                // Result holds the last evaluated child's result, which is true for And and false
                // for Or.
                if ((PositiveLogicOperator == CLogicOperator.And) && !Result)
                    return false;
                else
                    if ((PositiveLogicOperator == CLogicOperator.Or) && Result)
                        return true;
            }
            return Result;
        }
        #endregion Static Members

        /// <summary>
        /// The field list used to resolve field numbers on load and to build new items; it is not
        /// serialized.
        /// </summary>
        protected CFieldInfoList FFields = null;

        #region Constructors & Destructors
        public CConditionInfo() : base() { }

        /// <summary>
        /// Items, when given, are first tied to this condition, including all children nested in
        /// groups, and are then added at the top level.
        /// </summary>
        public CConditionInfo(CFieldInfoList Fields, CLogicOperator LogicOperator, params CBaseConditionItemInfo[] Items)
            : this()
        {
            this.Fields = Fields;
            this.LogicOperator = LogicOperator;
            if (Items != null)
            {
                // Runs before AddRange, so every item already points at this condition when it
                // joins the list.
                SetConditionInfo(Items);
                AddRange(Items);
            }
        }

        /// <summary>
        /// Defaults the logic operator to And.
        /// </summary>
        public CConditionInfo(CFieldInfoList Fields, params CBaseConditionItemInfo[] Items) : this(Fields, CLogicOperator.And, Items) { }

        /// <summary>
        /// The cast picks the params overload with a null array, so the list starts empty with And
        /// as its logic operator.
        /// </summary>
        public CConditionInfo(CFieldInfoList Fields) : this(Fields, (CBaseConditionItemInfo[])null) { }
        #endregion Constructors & Destructors

        #region Properties
        [XmlIgnore]
        public CFieldInfoList Fields
        {
            get { return FFields; }
            set { FFields = value; }
        }
        #endregion Properties

        #region Item Methods
        /// <summary>
        /// Gives the position within the list that directly holds the value: its parent group's
        /// items, or this top-level list when it has no parent.
        /// </summary>
        public int GetIndex(CBaseConditionItemInfo Value)
        {
            if (Value.Parent != null)
                return Value.Parent.Items.IndexOf(Value);
            else
                return IndexOf(Value);
        }

        /// <summary>
        /// Returns the nesting depth: 0 for a top-level entry, 1 inside a group, 2 inside a group
        /// within a group.
        /// </summary>
        public int GetLeftIndex(CBaseConditionItemInfo Value)
        {
            int Counter = 0;
            return GetLeftIndex(Value, ref Counter);
        }

        /// <summary>
        /// Each step up through Parent adds one to Counter until an entry with no parent is
        /// reached.
        /// </summary>
        protected int GetLeftIndex(CBaseConditionItemInfo Value, ref int Counter)
        {
            if (Value.Parent != null)
            {
                Counter++;
                return GetLeftIndex(Value.Parent, ref Counter);
            }
            else
                return Counter;
        }

        /// <summary>
        /// Returns the position the entry would have if the tree were listed flat, with each group
        /// taking one row followed by its contents.
        /// </summary>
        public int GetTopIndex(CBaseConditionItemInfo Value)
        {
            int Counter = 0;
            return GetTopIndex(Value, ref Counter);
        }

        /// <summary>
        /// Adds the entry's own index. If the entry is nested, it also adds one row for the parent
        /// group plus whatever GetAllCount adds for each earlier sibling group, then repeats for
        /// the parent. Example: in top-level [A, G{B, C}], C gives 1, plus 1 for G, and G's own
        /// index adds 1 more, so C is at row 3 after A 0, G 1, B 2.
        /// </summary>
        protected int GetTopIndex(CBaseConditionItemInfo Value, ref int Counter)
        {
            int Index = GetIndex(Value);
            Counter += Index;
            int i;
            if (Value.Parent != null)
            {
                Counter++;
                for (i = 0; i < Index; i++)
                    if (Value.Parent.Items[i] is CConditionGroupInfo)
                        (Value.Parent.Items[i] as CConditionGroupInfo).Items.GetAllCount(ref Counter);
                return GetTopIndex(Value.Parent, ref Counter);
            }
            else
            {
                // At the top level, earlier sibling groups in this list are counted the same way
                // before returning.
                for (i = 0; i < Index; i++)
                    if (this[i] is CConditionGroupInfo)
                        (this[i] as CConditionGroupInfo).Items.GetAllCount(ref Counter);
                return Counter;
            }
        }

        /// <summary>
        /// Removes the entry from its parent group's items when it is nested, and from this list
        /// otherwise.
        /// </summary>
        public void RemoveItem(CBaseConditionItemInfo Value)
        {
            if (Value.Parent != null)
                Value.Parent.Items.Remove(Value);
            else
                Remove(Value);
        }
        #endregion Item Methods

        #region Assigments
        /// <summary>
        /// Evaluates the whole tree against the row through the static list overload.
        /// </summary>
        public bool CompareRow(DataRow Row)
        {
            return CConditionInfo.CompareRow(Row, (CConditionItemInfoList)this);
        }

        /// <summary>
        /// Numbers a new item one above the current maximum returned by GetMaxItemNo.
        /// </summary>
        public int GetNewItemNo()
        {
            return GetMaxItemNo() + 1;
        }

        /// <summary>
        /// Rebuilds the condition as one inactive item per field in Fields, combined with And.
        /// Inactive items are skipped, so CompareRow returns false on the result until some item is
        /// switched on.
        /// </summary>
        public void CreateAllConditionsNotActive()
        {
            Clear();
            LogicOperator = CLogicOperator.And;
            foreach (CFieldInfo Field in Fields)
                CConditionItemInfo.Create(this, null, Field).Active = false;
        }

        /// <summary>
        /// Rebuilds the condition as a text search: one item per string field, all with the same
        /// operator and value, combined with Or so that a row matches when any string field
        /// matches. With no string fields the list stays empty and CompareRow returns false.
        /// </summary>
        public void CreateTextSearchConditions(string Value, CCompareOperator Operator)
        {
            Clear();
            LogicOperator = CLogicOperator.Or;
            foreach (CFieldInfo Field in Fields)
                if (Field.IsString)
                    CConditionItemInfo.Create(this, null, Field, Operator, Value);
        }

        /// <summary>
        /// Defaults to Include, a case-insensitive substring search.
        /// </summary>
        public void CreateTextSearchConditions(string Value)
        {
            CreateTextSearchConditions(Value, CCompareOperator.Include);
        }

        /// <summary>
        /// Deep-copies into a new condition over the same field list.
        /// </summary>
        public CConditionInfo Copy()
        {
            return CopyTo(new CConditionInfo(Fields));
        }

        /// <summary>
        /// Copies this condition into Value, replacing Value's items, and returns Value.
        /// </summary>
        public CConditionInfo CopyTo(CConditionInfo Value)
        {
            // The owner check runs only when the field lists are different objects and both are
            // non-empty, and it compares only their first fields.
            if ((Fields != Value.Fields) && Fields.Count > 0 && Value.Fields.Count > 0)
            {
                CFieldInfo LField = Fields[0];
                CFieldInfo RField = Value.Fields[0];
                // Derived fields are unwrapped to their underlying field so that their owners can
                // be compared.
                if (LField is CDerivedFieldInfo) LField = (LField as CDerivedFieldInfo).FieldInfo;
                if (RField is CDerivedFieldInfo) RField = (RField as CDerivedFieldInfo).FieldInfo;
                // Different owners stop the copy with an exception before Value is changed.
                if (LField.Owner != RField.Owner)
                    throw new CProjectException("Kopyalanan koşul ile kopyalanacak koşulun veri nesneleri aynı değil !");
            }

            Value.LogicOperator = LogicOperator;
            Value.Active = Active;
            // Value is cleared only after the check, and each top-level entry is copied against
            // Value with no parent group.
            Value.Clear();
            foreach (CBaseConditionItemInfo BaseItem in this)
                Value.Add(BaseItem.Copy(Value, null));
            return Value;
        }

        /// <summary>
        /// Sets ConditionInfo on each entry and, through recursion, on every entry inside groups at
        /// any depth.
        /// </summary>
        public void SetConditionInfo(IEnumerable<CBaseConditionItemInfo> Items)
        {
            foreach (CBaseConditionItemInfo Item in Items)
            {
                Item.ConditionInfo = this;
                if (Item is CConditionGroupInfo)
                    SetConditionInfo((Item as CConditionGroupInfo).Items);
            }
        }

        public override string ToString()
        {
            // String output shows the readable condition from GetDisplayText.
            return GetDisplayText();
        }

        /// <summary>
        /// Appends copies of Value's entries to this condition; Value itself is left unchanged.
        /// </summary>
        public void Join(CConditionInfo Value)
        {
            // An empty Value adds nothing, and no empty group is created.
            if (Value.Count == 0) return;
            CConditionItemInfoList Items = null;
            CConditionGroupInfo Group = null;
            // With different logic operators, the copies go into a new group that keeps Value's
            // operator, so its meaning is kept. Example: this is And and Value is Or over X and Y;
            // the copies go into a group with Or's rule over X and Y, created for this And list.
            if (LogicOperator != Value.LogicOperator)
            {
                Group = CConditionGroupInfo.Create(this, Value.LogicOperator);
                Items = Group.Items;
            }
            else
                Items = this;
            // With equal operators the entries are flattened into this list; Group is then null,
            // so the copies get no parent.
            foreach (CBaseConditionItemInfo BaseItem in Value)
                Items.Add(BaseItem.Copy(this, Group));
        }

        /// <summary>
        /// Only when both conditions are usable is a new combined condition built. Otherwise one of
        /// the inputs is returned as it is, not as a copy. When neither is usable, Condition2 is
        /// returned. A null condition counts as not usable.
        /// </summary>
        public static CConditionInfo JoinIfUsable(CConditionInfo Condition1, CConditionInfo Condition2)
        {
            if (Condition1 != null && Condition1.IsUsable() && Condition2 != null && Condition2.IsUsable())
            {
                // The result starts empty with And and Condition1's fields. Each Join then either
                // flattens an And condition into it or wraps a condition with another operator in
                // its own group, so the result holds only when both inputs do.
                CConditionInfo Result = new CConditionInfo(Condition1.Fields);
                Result.Join(Condition1);
                Result.Join(Condition2);
                return Result;
            }
            else
                if (Condition1 != null && Condition1.IsUsable() && !(Condition2 != null && Condition2.IsUsable()))
                    return Condition1;
                else
                    return Condition2;
        }

        /// <summary>
        /// Serializes the condition through Save into memory and returns the XML decoded as UTF-8;
        /// Parse reads this form back.
        /// </summary>
        public string GetAsString()
        {
            MemoryStream Stream = new MemoryStream();
            try
            {
                Save(Stream);
                byte[] ByteBuffer = new byte[Stream.Length];
                // Rewinding is needed because Save leaves the stream position at the end.
                Stream.Position = 0;
                Stream.Read(ByteBuffer, 0, (int)(Stream.Length));
                return Encoding.UTF8.GetString(ByteBuffer);
            }
            finally
            {
                Stream.Close();
            }
        }

        /// <summary>
        /// Null or empty text leaves the condition untouched; otherwise Load replaces the current
        /// content with what the text holds.
        /// </summary>
        public void Parse(string Value)
        {
            if (String.IsNullOrEmpty(Value)) return;
            byte[] ByteBuffer = Encoding.UTF8.GetBytes(Value);
            MemoryStream Stream = new MemoryStream(ByteBuffer);
            try
            {
                Load(Stream);
            }
            finally
            {
                Stream.Close();
            }
        }

        /// <summary>
        /// Returns false and hands back the exception instead of throwing. Load clears the list
        /// before reading, so a failed parse can leave the condition emptied or partly filled.
        /// </summary>
        public bool TryParse(string Value, ref Exception Exception)
        {
            try
            {
                Parse(Value);
                return true;
            }
            catch (Exception Ex)
            {
                Exception = Ex;
                return false;
            }
        }

        /// <summary>
        /// Same as the overload above, for callers that do not need the exception.
        /// </summary>
        public bool TryParse(string Value)
        {
            Exception Ex = null;
            return TryParse(Value, ref Ex);
        }
        #endregion Assigments

        #region Save & Load
        /// <summary>
        /// Column set of the single-row condition table, which holds the root logic operator and
        /// Active flag.
        /// </summary>
        protected void CreateConditionTableColumns(DataTable Table)
        {
            string[] ColumnNames = new string[] { 
                "LogicOperator", 
                "Active",
            };
            CProjectInfoHelper.CreateTableColumns(Table, ColumnNames);
        }

        /// <summary>
        /// Column set for item rows: Parent holds the No of the containing group, FieldNo the
        /// field's No, and Value the XML-serialized value.
        /// </summary>
        protected void CreateItemTableColumns(DataTable Table)
        {
            string[] ColumnNames = new string[] { 
                "Parent", 
                "No", 
                "Name", 
                "ItemType",
                "FieldNo", 
                "Operator", 
                "Value", 
                "LogicOperator", 
                "Active",
            };
            CProjectInfoHelper.CreateTableColumns(Table, ColumnNames);
        }

        /// <summary>
        /// Group rows keep only their parent link, number, logic operator and Active flag; their
        /// children point back to them through Parent.
        /// </summary>
        protected void CreateGroupTableColumns(DataTable Table)
        {
            string[] ColumnNames = new string[] { 
                "Parent", 
                "No", 
                "LogicOperator", 
                "Active",
            };
            CProjectInfoHelper.CreateTableColumns(Table, ColumnNames);
        }

        public void SaveItemToTable(DataTable Table, CConditionItemInfo Item)
        {
            DataRow Row = Table.NewRow();
            // A top-level item stores DBNull as Parent, which Load reads as a request to add it to
            // the root list.
            Row["Parent"] = Item.Parent != null ? (object)Item.Parent.No : DBNull.Value;
            Row["No"] = Item.No;
            Row["Name"] = Item.Name;
            Row["ItemType"] = Item.ItemType;
            // FieldNo is left unset for items without a field, so Load reads it as null.
            if (Item.FieldInfo != null)
                Row["FieldNo"] = Item.FieldInfo.No;
            Row["Operator"] = Item.Operator;
            Type TypeObj = null;
            // Field comparisons store field numbers, so their value type is int; other items use
            // the item's ValueType.
            if (Item.ItemType == CConditionItemType.FieldComparison)
                TypeObj = typeof(int);
            else
                TypeObj = Item.ValueType;

            if (Item.Value is Array)
            {
                // Arrays are copied into a new array of TypeObj, so the serializer writes a typed
                // array that Load can read back with the matching array type.
                Array Value = Array.CreateInstance(TypeObj, (Item.Value as Array).Length);
                if (Item.ItemType == CConditionItemType.FieldComparison)
                {
                    // Each CFieldInfo in the array is replaced by its No.
                    for (int i = 0; i < Value.Length; i++)
                        Value.SetValue(((Item.Value as Array).GetValue(i) as CFieldInfo).No, i);
                }
                else
                    (Item.Value as Array).CopyTo(Value, 0);
                Row["Value"] = CXmlSerializer.Serialize(Value);
            }
            else
                if (Item.Value != null)
                {
                    // Single values are serialized as they are, or as the field's No for a field
                    // comparison; a null value leaves the column empty, and Load skips it.
                    object Value = Item.Value;
                    if (Item.ItemType == CConditionItemType.FieldComparison)
                        Value = (Item.Value as CFieldInfo).No;
                    Row["Value"] = CXmlSerializer.Serialize(Value);
                }
            Row["Active"] = Item.Active;
            Table.Rows.Add(Row);
        }

        /// <summary>
        /// Writes one group row; the group's logic operator and Active flag are taken from its
        /// Items list.
        /// </summary>
        public void SaveGroupToTable(DataTable Table, CConditionGroupInfo Group)
        {
            DataRow Row = Table.NewRow();
            Row["Parent"] = Group.Parent != null ? (object)Group.Parent.No : DBNull.Value;
            Row["No"] = Group.No;
            Row["LogicOperator"] = Group.Items.LogicOperator;
            Row["Active"] = Group.Items.Active;
            Table.Rows.Add(Row);
        }

        /// <summary>
        /// Walks the list depth-first: each item becomes an item row, and each group writes its own
        /// row before its children's rows.
        /// </summary>
        public void SaveToTables(DataTable ItemTable, DataTable GroupTable, CConditionItemInfoList Items)
        {
            foreach (var Item in Items)
                if (Item is CConditionItemInfo)
                    SaveItemToTable(ItemTable, Item as CConditionItemInfo);
                else
                {
                    SaveGroupToTable(GroupTable, Item as CConditionGroupInfo);
                    SaveToTables(ItemTable, GroupTable, (Item as CConditionGroupInfo).Items);
                }
        }

        /// <summary>
        /// Writes the root row and then the whole tree.
        /// </summary>
        public void SaveToTables(DataTable ConditionTable, DataTable ItemTable, DataTable GroupTable)
        {
            // Numbering is reset first, because Parent columns refer to group No values and Load
            // matches them by equality.
            ResetNumbers();
            DataRow Row = ConditionTable.NewRow();
            Row["LogicOperator"] = LogicOperator;
            Row["Active"] = Active;
            ConditionTable.Rows.Add(Row);
            SaveToTables(ItemTable, GroupTable, this);
        }

        /// <summary>
        /// Builds an in-memory DataSet named Condition with Condition, Item and Group tables, and
        /// writes it to the stream as XML without a schema.
        /// </summary>
        public void Save(Stream Stream)
        {
            DataSet DataSet = new DataSet("Condition");
            DataTable ConditionTable = DataSet.Tables.Add("Condition");
            DataTable ItemTable = DataSet.Tables.Add("Item");
            DataTable GroupTable = DataSet.Tables.Add("Group");
            CreateConditionTableColumns(ConditionTable);
            CreateItemTableColumns(ItemTable);
            CreateGroupTableColumns(GroupTable);
            SaveToTables(ConditionTable, ItemTable, GroupTable);
            DataSet.WriteXml(Stream);
        }

        public void Save(string FileName)
        {
            // FileMode.Create overwrites an existing file.
            FileStream Stream = File.Open(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                Save(Stream);
            }
            finally
            {
                Stream.Close();
            }
        }

        /// <summary>
        /// Rebuilds the tree from XML written by Save in three passes: build the items, build the
        /// groups, then link both to the root or to their parent group by No.
        /// </summary>
        public void Load(Stream Stream)
        {
            // The list is cleared before reading, so any exception below leaves it empty or partly
            // filled.
            Clear();
            DataSet DataSet = new DataSet("Condition");
            DataSet.ReadXml(Stream);
            DataTable ConditionTable = DataSet.Tables["Condition"];
            DataTable ItemTable = DataSet.Tables["Item"];
            DataTable GroupTable = DataSet.Tables["Group"];
            // A table with no rows writes no elements to the XML and is not recreated by ReadXml,
            // so an empty table replaces it to keep the loops below working.
            if (ItemTable == null)
                ItemTable = new DataTable();
            if (GroupTable == null)
                GroupTable = new DataTable();
            // The same column sets used by Save are applied to the read tables, whose columns are
            // then read by name.
            CreateConditionTableColumns(ConditionTable);
            CreateItemTableColumns(ItemTable);
            CreateGroupTableColumns(GroupTable);
            // Extra object columns hold each row's built item or group, so the later passes can
            // link them without rebuilding.
            ItemTable.Columns.Add("Item", typeof(object));
            GroupTable.Columns.Add("Group", typeof(object));
            // The root row is required; loading fails without it.
            if (ConditionTable.Rows.Count == 0)
                throw new CProjectException("Koşul tablosuna ait kayıt bulunamadı !");
            // Enum fields are parsed from their text, ignoring case.
            LogicOperator = (CLogicOperator)(Enum.Parse(typeof(CLogicOperator), ConditionTable.Rows[0]["LogicOperator"].ToString(), true));
            Active = Boolean.Parse(ConditionTable.Rows[0]["Active"].ToString());
            foreach (DataRow Row in ItemTable.Rows)
            {
                CConditionItemInfo Item = new CConditionItemInfo();
                // Corrections are suspended while the fields are set one by one, and CorrectValue
                // runs once after all values are in. The finally block switches them back on even
                // when the row is skipped or parsing fails.
                Item.SuspendCorrections = true;
                try
                {
                    Item.ConditionInfo = this;
                    Item.No = Convert.ToInt32(Row["No"]);
                    Item.Name = Row["Name"].ToString();
                    Item.ItemType = (CConditionItemType)(Enum.Parse(typeof(CConditionItemType), Row["ItemType"].ToString(), true));
                    // The field is looked up by number only when Fields is set.
                    if ((!CUtils.IsNull(Row["FieldNo"])) && (Fields != null))
                        Item.FieldInfo = Fields.GetByNo(Convert.ToInt32(Row["FieldNo"]));
                    // An item whose field cannot be resolved is dropped, except expression items,
                    // which need no field. Its Item column stays null, so the linking pass skips
                    // it.
                    if ((Item.ItemType != CConditionItemType.Expression) && (Item.FieldInfo == null))
                        continue;
                    Item.Operator = (CCompareOperator)(Enum.Parse(typeof(CCompareOperator), Row["Operator"].ToString(), true));
                    if (!CUtils.IsNull(Row["Value"]))
                    {
                        object Value = null;
                        Type TypeObj = null;
                        // Field comparisons were saved as field numbers, so they read back as int
                        // or an int array; other items read back as ValueType or an array of it.
                        if (Item.ItemType == CConditionItemType.FieldComparison)
                        {
                            if (Item.IsValueTypeArray)
                                TypeObj = CUtils.GetArrayType(typeof(int));
                            else
                                TypeObj = typeof(int);
                        }
                        else
                        {
                            if (Item.IsValueTypeArray)
                                TypeObj = CUtils.GetArrayType(Item.ValueType);
                            else
                                TypeObj = Item.ValueType;
                        }
                        // The deserializer is given the exact type chosen above, so the value
                        // comes back typed rather than as text.
                        Value = CXmlSerializer.DeSerialize(TypeObj, Row["Value"].ToString(), true);

                        if (Item.ItemType == CConditionItemType.FieldComparison)
                        {
                            if (Item.IsValueTypeArray)
                            {
                                // Field numbers that no longer resolve are left out, so a field
                                // list can come back shorter than it was saved.
                                Array ValueArray = Value as Array;
                                List<CFieldInfo> LValue = new List<CFieldInfo>();
                                foreach (int FieldNo in ValueArray)
                                {
                                    CFieldInfo FieldInfo = Fields.GetByNo(FieldNo);
                                    if (FieldInfo == null)
                                        continue;
                                    LValue.Add(FieldInfo);
                                }
                                Item.Value = LValue.ToArray();
                            }
                            else
                                Item.Value = Fields.GetByNo((int)Value);
                        }
                        else
                            Item.Value = Value;
                    }
                    // Called after Value is set, so the value is adjusted once with the item's
                    // final settings.
                    Item.CorrectValue();
                    Item.Active = Boolean.Parse(Row["Active"].ToString());
                    Row["Item"] = Item;
                }
                finally
                {
                    Item.SuspendCorrections = false;
                }
            }
            // All groups are created before any linking, so items and nested groups can find their
            // parent whatever the row order.
            foreach (DataRow Row in GroupTable.Rows)
            {
                CConditionGroupInfo Group = new CConditionGroupInfo();
                Group.ConditionInfo = this;
                Group.No = Convert.ToInt32(Row["No"]);
                Group.Items.LogicOperator = (CLogicOperator)(Enum.Parse(typeof(CLogicOperator), Row["LogicOperator"].ToString(), true));
                Group.Items.Active = Boolean.Parse(Row["Active"].ToString());
                Row["Group"] = Group;
            }
            // Items are attached before groups, so at the root and in each group the loaded order
            // puts items first and groups after them, each in row order.
            foreach (DataRow Row in ItemTable.Rows)
            {
                if (CUtils.IsNull(Row["Item"]))
                    continue;
                CConditionItemInfo Item = Row["Item"] as CConditionItemInfo;
                // A null Parent means the root list; otherwise the group row with an equal No is
                // searched for. An item whose Parent matches no group row is not added anywhere.
                if (CUtils.IsNull(Row["Parent"]))
                    this.Add(Item);
                else
                    foreach (DataRow GroupRow in GroupTable.Rows)
                        if (Equals(Row["Parent"], GroupRow["No"]))
                        {
                            CConditionGroupInfo Group = GroupRow["Group"] as CConditionGroupInfo;
                            Item.Parent = Group;
                            Group.Items.Add(Item);
                            break;
                        }
            }
            // Groups are attached in row order, nested ones to the group whose No equals their
            // Parent.
            foreach (DataRow Row in GroupTable.Rows)
            {
                CConditionGroupInfo Group = Row["Group"] as CConditionGroupInfo;
                if (CUtils.IsNull(Row["Parent"]))
                    this.Add(Group);
                else
                    foreach (DataRow GroupRow in GroupTable.Rows)
                        if (Equals(Row["Parent"], GroupRow["No"]))
                        {
                            CConditionGroupInfo ParentGroup = GroupRow["Group"] as CConditionGroupInfo;
                            Group.Parent = ParentGroup;
                            ParentGroup.Items.Add(Group);
                            break;
                        }
            }
        }

        public void Load(string FileName)
        {
            // Opens the file for reading while letting other handles read and write it.
            FileStream Stream = File.Open(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            try
            {
                Load(Stream);
            }
            finally
            {
                Stream.Close();
            }
        }
        #endregion Save & Load
    }
}
