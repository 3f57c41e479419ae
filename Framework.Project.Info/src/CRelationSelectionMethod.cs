/*
 * Relation selection methods: List 0, ListForm 1, Form 2, FixedList 3.
 */
namespace Framework.Project.Info {
    public enum CRelationSelectionMethod {
        List, 
        ListForm, 
        Form, 
        FixedList
    }
}
