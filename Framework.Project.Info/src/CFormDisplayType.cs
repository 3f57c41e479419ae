/*
 * Form display modes: Normal 0, Modal 1, MdiChild 2.
 */
namespace Framework.Project.Info {
    public enum CFormDisplayType {
        Normal, 
        Modal, 
        MdiChild
    }
}
