/*
 * Table expression timings: OnSave 0, OnUpdate 1, both together 2, OnDelete 3.
 */
namespace Framework.Project.Info {
    public enum CTableExpressionTime {
        OnSave, 
        OnUpdate, 
        OnSaveAndOnUpdate, 
        OnDelete
    }
}
