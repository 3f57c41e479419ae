/*
 * Emits a single character verbatim, such as '+' or '*' between operands of a calculated field;
 * the default '\0' emits a NUL character.
 */
namespace Framework.Data.Sql
{
    public class CSqlOperator : CSqlCommand
    {
        public char Operator = '\0';

        public CSqlOperator() { }

        public CSqlOperator(char Operator) : this()
        {
            this.Operator = Operator;
        }

        public override string ToSql(CDatabaseType DatabaseType)
        {
            return Operator.ToString();
        }
    }
}
