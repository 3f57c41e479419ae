/*
 * Desktop editor kinds, 24 members numbered 0 to 23 by declaration order; for example, CheckEdit
 * is 4 and DataEditor is 23.
 */
namespace Framework.Project.Info {
    public enum CEditorType {
        TextEdit, ButtonEdit, SpinEdit, CalcEdit, CheckEdit, ColorEdit, ComboBoxEdit, ImageComboBoxEdit,
        DateEdit, TimeEdit,
        MemoEdit, MemoExEdit,
        ImageEdit, PictureEdit,
        MRUEdit, HyperLinkEdit, LookUpEdit,
        RadioGroup, Label,
        ProgressBar, TrackBar, ZoomTrackBar,
        RichEditor,
        DataEditor
    }
}
