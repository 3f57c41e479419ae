/*
 * Kinds of object that own fields, Table 0 to Procedure 5, then PartTable 6 and PartManager 7.
 */
namespace Framework.Project.Info {
    public enum CFieldOwnerObjectType {
        Table, View, ManagedView, UnManagedView, UnitedView, Procedure,
        PartTable, PartManager
    }
}
