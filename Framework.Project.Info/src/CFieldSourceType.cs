/*
 * Field source kinds, numbered by order from Expression 0 to Summary 3.
 */
namespace Framework.Project.Info {
    public enum CFieldSourceType {
        Expression,
        SqlExpression,
        ObjectRelation,
        Summary
    }
}
