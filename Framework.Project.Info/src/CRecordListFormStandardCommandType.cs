/*
 * Standard commands of a record list form, each numbered explicitly from New 0 to
 * SortDescendantWithCaption 28. Shared names carry different numbers from
 * CPartFormStandardCommandType, so map between them by name; for example, Find is 14 here but 23
 * there.
 */
namespace Framework.Project.Info {
    public enum CRecordListFormStandardCommandType {
        New = 0, 
        View = 1, 
        Open = 2, 
        Delete = 3, 
        Refresh = 4, 
        Copy = 5, 
        MoveUp = 6, 
        MoveDown = 7, 
        First = 8, 
        Previous = 9, 
        Next = 10, 
        Last = 11, 
        RecordInfo = 12, 
        Choose = 13, 
        Find = 14, 
        TextFind = 15, 
        PrintPreview = 16, 
        Print = 17, 
        PrintDirect = 18, 
        PageSetup = 19, 
        Reports = 20, 
        Close = 21,
        ViewExtended = 22,
        PasteAdd = 23,
        PasteEdit = 24,
        SortAscendant = 25,
        SortDescendant = 26,
        SortAscendantWithCaption = 27,
        SortDescendantWithCaption = 28
    }
}
