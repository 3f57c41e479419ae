/*
 * Lists the three database object kinds: Table is 0, View 1 and Procedure 2.
 */
namespace Framework.Project.Info {
    public enum CDatabaseObjectType {
        Table, View, Procedure
    }
}
