/*
 * Procedure kinds: Procedure is 0 and Function is 1.
 */
namespace Framework.Project.Info {
    public enum CProcedureType {
        Procedure, 
        Function
    }
}
