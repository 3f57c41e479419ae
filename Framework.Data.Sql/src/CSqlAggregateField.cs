/*
 * Renders an aggregate call such as SUM or COUNT over another field, with an optional quoted
 * alias, by filling the function's template from the shared AggregateFunctions table with the
 * inner field's reference text.
 */
namespace Framework.Data.Sql
{
    public class CSqlAggregateField : CSqlField
    {
        public CSqlField Field = null;
        public CSqlAggregateFunction Function = CSqlAggregateFunction.Count;

        public CSqlAggregateField(CSqlField Field, CSqlAggregateFunction Function, string Alias)
        {
            this.Field = Field;
            this.Function = Function;
            this.Alias = Alias;
        }

        /// <summary>
        /// Example on MSSqlServer: a SUM aggregate over table Orders, field Amount, with alias
        /// Total gives "SUM([Orders].[Amount]) AS [Total]".
        /// </summary>
        public override string ToSql(CDatabaseType DatabaseType)
        {
            string Result = ToPrefixSql(DatabaseType);

            if (!string.IsNullOrEmpty(Alias))
            {
                if (!string.IsNullOrEmpty(Result)) Result += " AS ";
                Result += GetQuotedName(Alias, DatabaseType);
            }

            return Result;
        }

        public override string ToPrefixSql(CDatabaseType DatabaseType)
        {
            string FieldSql = "";
            if (Field != null) FieldSql = Field.ToPrefixSql(DatabaseType);

            // A null Field formats as "", which is what the "(*)" templates such as COUNT(*)
            // expect, since they contain no {0} placeholder.
            return string.Format(AggregateFunctions[(int)Function], FieldSql);
        }
    }
}
