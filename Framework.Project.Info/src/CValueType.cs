/*
 * Value sources: Field 0, Value 1, Expression 2.
 */
namespace Framework.Project.Info {
    public enum CValueType {
        Field = 0, 
        Value = 1, 
        Expression = 2
    }
}
