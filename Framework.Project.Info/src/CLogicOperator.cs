/*
 * Logic operators: And 0 and Or 1, then the negated forms NotAnd 2 and NotOr 3.
 */
namespace Framework.Project.Info {
    public enum CLogicOperator {
        And,
        Or,
        NotAnd,
        NotOr
    }
}
