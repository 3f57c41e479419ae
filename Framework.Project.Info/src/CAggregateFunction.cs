namespace Framework.Project.Info
{
    /// <summary>
    /// Aggregates applied to a field. None means no aggregation. The values are fixed numbers, so
    /// keep them stable if they are stored.
    /// </summary>
    public enum CAggregateFunction
    {
        None = 0,
        /// <summary>
        /// Returns the sum of all the values, or only the DISTINCT values, in the expression. 
        /// SUM can be used with numeric columns only. Null values are ignored
        /// </summary>
        Sum = 1,
        /// <summary>
        /// Distinct and Row variants follow their base function.
        /// </summary>
        SumDistinct = 2,
        /// <summary>
        /// Returns the average of the values in a group. 
        /// Null values are ignored
        /// </summary>
        Average = 3,
        AverageDistinct = 4,
        /// <summary>
        /// Returns the number of items in a group
        /// </summary>
        Count = 5,
        CountDistinct = 6,
        CountRow = 7,
        /// <summary>
        /// Big variants sit beside the plain count forms.
        /// </summary>
        CountBig = 8,
        CountBigDistinct = 9,
        CountBigRow = 10,
        /// <summary>
        /// Returns the maximum value in the expression. 
        /// MAX can be used with numeric, character, and datetime columns, but not with bit columns.
        /// </summary>
        Max = 11,
        Min = 12,
        StDev = 13,
        StDevP = 14,
        Var = 15,
        VarP = 16,
        /// <summary>
        /// Checksum and grouping functions follow the statistical ones.
        /// </summary>
        CheckSum = 17,
        CheckSumRow = 18,
        CheckSumAgg = 19,
        CheckSumAggDistinct = 20,
        BinaryCheckSum = 21,
        BinaryCheckSumRow = 22,
        Grouping = 23
    }
}
