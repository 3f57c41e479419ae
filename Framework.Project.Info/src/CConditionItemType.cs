/*
 * Kinds of condition item, including field comparison, expressions and exists checks.
 */
namespace Framework.Project.Info
{
    public enum CConditionItemType
    {
        Normal = 0,
        FieldComparison = 1,
        Expression = 2,
        ValueExpression = 3,
        Exists = 4,
        NotExists = 5
    }
}
