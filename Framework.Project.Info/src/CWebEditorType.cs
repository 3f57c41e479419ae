/*
 * Web editor kinds, 18 members numbered 0 to 17; names shared with CEditorType carry different
 * numbers, for example CheckEdit is 3 here but 4 there.
 */
namespace Framework.Project.Info {
    public enum CWebEditorType {
        TextEdit, ButtonEdit, SpinEdit,
        CheckEdit, ColorEdit, ComboBoxEdit,
        DateEdit, TimeEdit,
        MemoEdit,
        ImageEdit,
        HyperLinkEdit,
        RadioGroup, Label,
        ProgressBar, TrackBar,
        RatingControl,
        RadioButton,
        HtmlEditor
    }
}
