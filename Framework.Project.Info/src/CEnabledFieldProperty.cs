/*
 * Names the field properties that can be enabled, with every number written out from None 0 to
 * WebEditor 23, so reordering the lines leaves stored values unchanged.
 */
using System;
namespace Framework.Project.Info {
    [Flags]
    public enum CEnabledFieldProperty {
        None = 0, 
        Name = 1,
        DataType = 2, VirtualAutoIncrement = 3,
        Caption = 4, Identity = 5,
        Value = 6, Limit = 7, SaveableAsDefault = 8, CollectedChangeable = 9,
        Expression = 10,
        Constant = 11,
        ReadOnly = 12, Visible = 13, Required = 14,
        RecordList = 15,
        Find = 16, Format = 17, Style = 18,
        Summary = 19,
        EditorDisplay = 20, Display = 21, Editor = 22, WebEditor = 23
    }
}
