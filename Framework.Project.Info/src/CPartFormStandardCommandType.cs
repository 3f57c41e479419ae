/*
 * Standard commands of a part form, each number written out from None 0 to ViewExtended 42, so new
 * members can be added without moving stored values. Names shared with
 * CRecordListFormStandardCommandType do not share numbers, so convert between the two by name: New
 * is 1 here but 0 there, and Close is 30 here but 21 there.
 */
namespace Framework.Project.Info {
    public enum CPartFormStandardCommandType {
        None = 0, 
        New = 1, 
        Open = 2, 
        Save = 3, 
        SaveAndClose = 4, 
        SaveAndNew = 5, 
        Check = 6, 
        CheckAndClose = 7, 
        Cancel = 8, 
        CancelAndClose = 9, 
        Delete = 10, 
        DeleteAll = 11, 
        Refresh = 12, 
        Copy = 13, 
        MoveUp = 14, 
        MoveDown = 15, 
        First = 16, 
        Previous = 17, 
        Next = 18, 
        Last = 19, 
        ViewMode = 20, 
        EditMode = 21, 
        RecordInfo = 22, 
        Find = 23, 
        TextFind = 24, 
        PrintPreview = 25, 
        Print = 26, 
        PrintDirect = 27, 
        PageSetup = 28, 
        Reports = 29, 
        Close = 30,
        Load = 31,
        Add = 32,
        SaveAndLoad = 33,
        EmptyRow = 34,
        InsertEmptyRow = 35,
        Paste = 36,
        Remove = 37,
        Duplicate = 38,
        MasterNextWithoutNew = 39,
        MasterPreviousWithoutNew = 40,
        EditStop = 41,
        ViewExtended = 42
    }
}
