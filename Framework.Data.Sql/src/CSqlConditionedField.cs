/*
 * Turns a condition list into a select-list field: ToPrefixSql yields whatever SQL the list
 * produces, and ToSql appends the alias after AS, quoted for the database type.
 */
namespace Framework.Data.Sql
{
    public class CSqlConditionedField : CSqlField
    {
        public CSqlConditionedFieldConditionList Conditions = null;

        public CSqlConditionedField() { }

        public CSqlConditionedField(string Alias, CSqlConditionedFieldConditionList Conditions) : this()
        {
            this.Alias = Alias;
            this.Conditions = Conditions;
        }

        public CSqlConditionedField(CSqlConditionedFieldConditionList Conditions) : this("", Conditions) { }

        /// <summary>
        /// A null array gives a null Conditions rather than an empty list, so these params
        /// overloads keep the null case of the list overloads.
        /// </summary>
        public CSqlConditionedField(string Alias, params CSqlBaseConditionedFieldCondition[] Conditions) : this(Alias, Conditions == null ? null : new CSqlConditionedFieldConditionList(Conditions)) { }

        public CSqlConditionedField(params CSqlBaseConditionedFieldCondition[] Conditions) : this("", Conditions) { }

        /// <summary>
        /// The alias is added inside ToSql, so like the other fields the prefix form carries no
        /// AS.
        /// </summary>
        public override string ToSql(CDatabaseType DatabaseType)
        {
            string Result = ToPrefixSql(DatabaseType);

            if (!string.IsNullOrEmpty(Alias))
            {
                // AS is added only when there is SQL before it, so an empty condition SQL leaves
                // just the quoted alias.
                if (!string.IsNullOrEmpty(Result)) Result += " AS ";
                Result += GetQuotedName(Alias, DatabaseType);
            }

            return Result;
        }

        public override string ToPrefixSql(CDatabaseType DatabaseType)
        {
            // Requires Conditions; when it is null this throws.
            return Conditions.ToSql(DatabaseType);
        }
    }
}
