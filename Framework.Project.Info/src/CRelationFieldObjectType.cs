/*
 * Relation field object kinds: Relation 0, Selection 1, ProcessPart 2.
 */
namespace Framework.Project.Info {
    public enum CRelationFieldObjectType {
        Relation = 0, 
        Selection = 1, 
        ProcessPart = 2
    }
}
