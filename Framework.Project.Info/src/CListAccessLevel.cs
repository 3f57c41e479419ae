/*
 * List rights narrow one step at a time, from ViewAddEditDelete 1 to None 6, with Default at 0.
 */
namespace Framework.Project.Info {
    public enum CListAccessLevel {
        Default = 0, 
        ViewAddEditDelete = 1, 
        ViewAddEdit = 2, 
        ViewEdit = 3, 
        ViewAdd = 4, 
        View = 5, 
        None = 6
    }
}
