/*
 * Selection field object kinds: Relation is 0 and Selection is 1.
 */
namespace Framework.Project.Info {
    public enum CSelectionFieldObjectType {
        Relation, Selection
    }
}
