/*
 * Comparison operators, numbered explicitly from Equal 0 to GreatEqual 5.
 */
namespace Framework.Project.Info {
    public enum CRelationOperator {
        Equal = 0, 
        NotEqual = 1, 
        Less = 2, 
        LessEqual = 3, 
        Great = 4, 
        GreatEqual = 5
    }
}
