using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Framework.Utils;

namespace Framework.Data {
  /// <summary>
  /// A data row with support of single data fields
  /// </summary>
  /// <remarks>
  /// An instance of <see cref="CSingleDataRow"/> is able to fill with data from
  /// an <see cref="IDataRecord"/> and also from <see cref="DataRow"/> or <see cref="DataRowView"/>
  /// instances from a <see cref="DataTable"/>
  /// </remarks>
  public class CSingleDataRow : List<CSingleDataRowData> {
    #region Constructor

    /// <summary>
    /// Initializes an empty row without any fields
    /// </summary>
    public CSingleDataRow() {
    }

    /// <summary>
    /// Initializes the instances form a <see cref="IDataRecord"/>
    /// </summary>
    /// <param name="DataRecord"></param>
    public CSingleDataRow(System.Data.IDataRecord DataRecord) {
      Fill(DataRecord);
    }

    /// <summary>
    /// Initializes the instance from a <see cref="DataRow"/> - instance
    /// </summary>
    /// <param name="Row"></param>
    public CSingleDataRow(System.Data.DataRow Row) {
      Fill(Row);
    }

    /// <summary>
    /// Initializes the instance from a <see cref="DataRowView"/>
    /// </summary>
    /// <param name="RowView"></param>
    public CSingleDataRow(System.Data.DataRowView RowView) {
      Fill(RowView);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Fills the <see cref="CSingleDataRow"/> with data from a <see cref="IDataRecord"/>
    /// </summary>
    /// <param name="DataRecord"></param>
    public void Fill(System.Data.IDataRecord DataRecord) {
      // Clear first so a refill replaces the previous fields instead of appending to them; an
      // empty record leaves the row empty.
      this.Clear();
      // Fields keep the record's ordinal order, so this[i] here matches field i of the source.
      for (int i = 0; i < DataRecord.FieldCount; i++)
        this.Add(new CSingleDataRowData(DataRecord.GetName(i), DataRecord.GetValue(i)));
    }

    /// <summary>
    /// Fills the <see cref="CSingleDataRow"/> with data from a <see cref="DataRow"/>
    /// </summary>
    /// <param name="Row"></param>
    public void Fill(System.Data.DataRow Row) {
      Clear();
      // Column names come from the owning table, so the row must belong to a table; values are
      // read in the row's current version.
      for (int i = 0; i < Row.Table.Columns.Count; i++)
        this.Add(new CSingleDataRowData(Row.Table.Columns[i].ColumnName, Row[i]));
    }

    /// <summary>
    /// Fills the <see cref="CSingleDataRow"/> with data from a <see cref="DataRowView"/>
    /// </summary>
    /// <param name="RowView"></param>
    public void Fill(System.Data.DataRowView RowView) {
      Clear();
      // Columns come from the view's underlying table, not from the view, so every table column is
      // copied.
      for (int i = 0; i < RowView.DataView.Table.Columns.Count; i++)
        this.Add(new CSingleDataRowData(RowView.DataView.Table.Columns[i].ColumnName, RowView[i]));
    }

    /// <summary>
    /// Returns the <see cref="CSingleDataRowData"/> with field name in <param name="FieldName"/>
    /// or null if no field with that <param name="FieldName"/> exists
    /// </summary>
    /// <param name="FieldName"></param>
    /// <returns></returns>
    public CSingleDataRowData GetByFieldName(string FieldName) {
      // Linear scan; on duplicate field names the first match wins.
      for (int i = 0; i < this.Count; i++) {
        if (Framework.Utils.CUtils.InvariantCompare(this[i].FieldName, FieldName))
          return this[i];
      }
      return null;
    }

    #endregion

    #region properties

    /// <summary>
    /// Unknown field names never throw: the getter returns null, which cannot be told apart from a
    /// stored null, and the setter is ignored without adding a field.
    /// </summary>
    public object this[string FieldName] {
      // Gets or sets the value with the field name in <param name="FieldName"/>
      get {
        CSingleDataRowData SingleData = GetByFieldName(FieldName);
        if (SingleData != null)
          return SingleData.Data;
        else
          return null;
      }
      set {
        CSingleDataRowData SingleData = GetByFieldName(FieldName);
        if (SingleData != null)
          SingleData.Data = value;
      }
    }

    #endregion

  }

}
