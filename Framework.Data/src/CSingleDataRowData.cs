namespace Framework.Data {
  /// <summary>
  /// A single datarow data entry with fieldname and data
  /// </summary>
  public class CSingleDataRowData {
    /// <summary>
    /// A string containing the fieldname
    /// </summary>
    public string FieldName = "";
    /// <summary>
    /// An object containing the data
    /// </summary>
    public object Data = null;

    /// <summary>
    /// Initializes an empty instance
    /// </summary>
    public CSingleDataRowData() {
    }

    /// <summary>
    /// Initializes an instance with a fieldname and data
    /// </summary>
    /// <param name="FieldName"></param>
    /// <param name="Data"></param>
    public CSingleDataRowData(string FieldName, object Data) {
      // FieldName may be set to null here, overriding the empty-string default; lookups compare it
      // through CUtils.InvariantCompare.
      this.FieldName = FieldName;
      this.Data = Data;
    }

  }
  
}
