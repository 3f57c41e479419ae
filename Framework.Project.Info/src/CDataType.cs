using System;
namespace Framework.Project.Info {
    /// <summary>
    /// Members take implicit values 0 to 18 in declaration order, so inserting or reordering
    /// changes any stored numbers.
    /// </summary>
    public enum CDataType {
        Text,
        Byte, Short, Int, Long,
        Float, Double, Decimal, Currency,
        Date, Time, DateTime,
        Bool, Memo, Image, Binary, Guid,
        // Named by the web list's filter cells (032 CRecordListPage); no field of this version has them,
        // so DataTypeWebEditors has no entry for them.
        MultiSelection, Select
    }
}
