/*
 * Renders one branch of a conditional column value: SQL Server and MySql get CASE-style "WHEN cond
 * THEN value" and "ELSE value" pieces, while MSAccess gets the parts of an IIF call. Both branch
 * kinds share the Value field from the abstract base.
 */
namespace Framework.Data.Sql
{
    public abstract class CSqlBaseConditionedFieldCondition : CSqlCommand
    {
        public CSqlValue Value = null;
    }

    public class CSqlConditionedFieldCondition : CSqlBaseConditionedFieldCondition
    {
        public CSqlCondition Condition = null;

        public CSqlConditionedFieldCondition() { }

        public CSqlConditionedFieldCondition(CSqlCondition Condition, CSqlValue Value) : this()
        {
            this.Condition = Condition;
            this.Value = Value;
        }

        public CSqlConditionedFieldCondition(CSqlCondition Condition, object Value) : this(Condition, new CSqlValue(Value)) { }

        public override string ToSql(CDatabaseType DatabaseType)
        {
            string Result = "WHEN ";

            // On MSAccess, condition X with value 1 gives "IIF(X, 1", with no closing parenthesis
            // or false argument; those come from whatever assembles the branches.
            if (DatabaseType == CDatabaseType.MSAccess) Result = "IIF(";
            Result += Condition.ToSql(DatabaseType);
            // On the other dialects the same inputs give "WHEN X THEN 1".
            if (DatabaseType == CDatabaseType.MSAccess) Result += ", " + Value.ToSql(DatabaseType);
            else Result += " THEN " + Value.ToSql(DatabaseType);

            return Result;
        }
    }

    public class CSqlConditionedFieldElseCondition : CSqlBaseConditionedFieldCondition
    {
        public CSqlConditionedFieldElseCondition() { }

        public CSqlConditionedFieldElseCondition(CSqlValue Value) : this()
        {
            this.Value = Value;
        }

        public CSqlConditionedFieldElseCondition(object Value) : this(new CSqlValue(Value)) { }

        public override string ToSql(CDatabaseType DatabaseType)
        {
            string Result = "";
            
            // MSAccess gets the bare value, fit to be the last IIF argument; other dialects get,
            // for value 0, "ELSE 0".
            if (DatabaseType != CDatabaseType.MSAccess) Result = "ELSE ";
            Result += Value.ToSql(DatabaseType);

            return Result;
        }
    }
}
