/*
 * Gathers static helpers for ADO.NET data work: building connection strings, running commands,
 * reading and writing cells of a DataRow or DataRowView, copying and reordering rows, and checking
 * whether servers and databases exist. Most cell helpers accept either a DataRow or a DataRowView
 * as a plain object; GetDataRow, GetData, SetData and similar methods branch on the runtime type
 * and throw a DataException for anything else. Commands, adapters and command builders come from
 * CDbProviderFactory, so callers pass an open DbConnection and an optional DbTransaction. MoveRow,
 * SetAutoIncrementCurrentValue and IsTableLoaded reach non-public members of DataView, DataColumn
 * and DataTable through CUtils, unlike the rest of the class.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using Framework.Utils;

namespace Framework.Data
{
  //---------------------------------------------------------------------------
  public static class CDataHelper
  {
    // Read on use: Mono registers an OleDb factory that cannot be created, which must not stop the
    // rest of this class.
    public static DbProviderFactory OleDbProviderFactory { get { return CDbProviderFactory.GetFactory(CDbProviderFactoryType.OleDb); } }
    /// <summary>
    /// Unlike the OleDb property above, this factory is resolved once when the type initializes.
    /// Every member of the class therefore depends on the SqlClient factory being obtainable,
    /// because an exception from a static field initializer fails the whole type.
    /// </summary>
    public static DbProviderFactory SqlProviderFactory = CDbProviderFactory.GetFactory(CDbProviderFactoryType.SqlClient);

    //-------------------------------------------------------------------------
    public static string GetMSAccessConnectionStringProviderPart(CMSAccessProvider Provider)
    {
      // Any value other than JetOLEDB40 falls through to the ACE provider part, which also fixes
      // the engine type.
      if (Provider == CMSAccessProvider.JetOLEDB40)
        return "Provider=Microsoft.Jet.OLEDB.4.0";
      else
        return "Provider=Microsoft.ACE.OLEDB.12.0;Jet OLEDB:Engine Type=5";
    }
    //-------------------------------------------------------------------------
    public static string GetMSAccessConnectionString(CMSAccessProvider Provider, string FileName, string UserName, string Password, string DatabasePassword)
    {
      // Each optional part carries its own leading ';', so empty parts drop out without leaving
      // doubled separators. For example, a file name only gives the provider part followed
      // directly by ";Data Source=" and the file name.
      return String.Format("{0}{1}{2}{3};Data Source={4}",
        GetMSAccessConnectionStringProviderPart(Provider),
        !String.IsNullOrEmpty(UserName) ? ";User ID=" + UserName : "",
        !String.IsNullOrEmpty(Password) ? ";Password=" + Password : "",
        !String.IsNullOrEmpty(DatabasePassword) ? ";Jet OLEDB:Database Password=" + DatabasePassword : "",
        FileName);
    }
    //-------------------------------------------------------------------------
    public static string GetMSAccessConnectionString(string FileName, string UserName, string Password, string DatabasePassword)
    {
      // This overload and the shorter ones below all end in the five-argument version and default
      // to the ACE provider with empty credentials.
      return GetMSAccessConnectionString(CMSAccessProvider.ACEOLEDB12, FileName, UserName, Password, DatabasePassword);
    }
    //-------------------------------------------------------------------------
    public static string GetMSAccessConnectionString(CMSAccessProvider Provider, string FileName, string DatabasePassword)
    {
      return GetMSAccessConnectionString(Provider, FileName, "", "", DatabasePassword);
    }
    //-------------------------------------------------------------------------
    public static string GetMSAccessConnectionString(string FileName, string DatabasePassword)
    {
      return GetMSAccessConnectionString(CMSAccessProvider.ACEOLEDB12, FileName, DatabasePassword);
    }
    //-------------------------------------------------------------------------
    public static string GetMSAccessConnectionString(CMSAccessProvider Provider, string FileName)
    {
      return GetMSAccessConnectionString(Provider, FileName, "");
    }
    //-------------------------------------------------------------------------
    public static string GetMSAccessConnectionString(string FileName)
    {
      return GetMSAccessConnectionString(CMSAccessProvider.ACEOLEDB12, FileName);
    }
    //-------------------------------------------------------------------------
    public static string GetMSSqlServerConnectionString(string ServerAddress, bool TrustedConnection, string UserName, string Password, string DatabaseName, string DbNameSuffix = "")
    {
      // The Initial Catalog part starts with ';' because Data Source has no trailing separator.
      // For example, server "srv", database "Main", suffix "_T" and a trusted connection give
      // "...Data Source=srv;Initial Catalog=Main_T;Integrated Security=True". An empty
      // DatabaseName leaves the catalog out, and the suffix is ignored with it. When
      // TrustedConnection is false, user and password are written instead of integrated security.
      return String.Format("Application Name='{0}';MultipleActiveResultSets=True;Data Source={1}{2};{3}{4}",
        AppDomain.CurrentDomain.FriendlyName,
        ServerAddress,
        !String.IsNullOrEmpty(DatabaseName) ? ";Initial Catalog=" + DatabaseName + DbNameSuffix : "",
        TrustedConnection ? "Integrated Security=True" : "",
        !TrustedConnection ? "User ID=" + UserName + ";Password=" + Password + ";" : "");
    }
    //-------------------------------------------------------------------------
    public static string GetMySqlConnectionString(string ServerAddress, bool TrustedConnection, string UserName, string Password, string DatabaseName)
    {
      // The arguments are placed by position in the format, so DatabaseName fills Data Source and
      // ServerAddress fills Location. TrustedConnection is not read.
      return String.Format(
        "Provider=MySqlProv;Data Source={0};Integrated Security='';Password={1};User ID={2};Location={3};Extended Properties='';",
        DatabaseName, Password, UserName, ServerAddress);
    }
    //-------------------------------------------------------------------------
    public static void OnRowUpdated(object sender, RowUpdatedEventArgs args)
    {
      // Meant for a RowUpdated event. After an inserted row is sent, it reads the identity
      // generated on the same connection and transaction and writes it into the row, so the local
      // row holds the key the database assigned.
      if (args.StatementType == StatementType.Insert)
        foreach (DataColumn column in args.Row.Table.Columns)
          if (column.AutoIncrement)
          {
            // Only the first auto-increment column receives the value; the break stops the loop
            // there. Convert.ChangeType turns the scalar into the column's own type, for example a
            // decimal identity into an Int32 column.
            args.Row[column] = Convert.ChangeType(ExecuteScalar("SELECT @@IDENTITY", (DbConnection)args.Command.Connection, (DbTransaction)args.Command.Transaction), column.DataType);
            break;
          }
    }
    //-------------------------------------------------------------------------
    public static void OpenConnection(DbConnection Connection)
    {
      // Only a Closed connection is opened. An Open or Broken one is left as it is, so calling
      // this on an open connection is harmless.
      if (Connection.State == ConnectionState.Closed)
        Connection.Open();
    }
    //-------------------------------------------------------------------------
    public static void CloseConnection(DbConnection Connection)
    {
      // Only an Open connection is closed. Any other state is left untouched.
      if (Connection.State == ConnectionState.Open)
        Connection.Close();
    }
    //-------------------------------------------------------------------------
    public static object ExecuteScalar(string CommandText, DbConnection Connection, DbTransaction Transaction)
    {
      // The result is kept outside the using block so the command is disposed before returning.
      // ExecuteScalar gives the first column of the first row, or null when there are no rows.
      object result = null;
      using (DbCommand command = CDbProviderFactory.CreateCommand(CommandText, Connection, Transaction))
        result = command.ExecuteScalar();
      return result;
    }
    //-------------------------------------------------------------------------
    public static object ExecuteScalar(string CommandText, DbConnection Connection)
    {
      // Runs without a transaction.
      return ExecuteScalar(CommandText, Connection, null);
    }
    //-------------------------------------------------------------------------
    public static int ExecuteNonQuery(string CommandText, DbConnection Connection, DbTransaction Transaction)
    {
      // Returns the provider's affected-row count. The command is disposed before returning.
      int result = 0;
      using (DbCommand command = CDbProviderFactory.CreateCommand(CommandText, Connection, Transaction))
        result = command.ExecuteNonQuery();
      return result;
    }
    //-------------------------------------------------------------------------
    public static int ExecuteNonQuery(string CommandText, DbConnection Connection)
    {
      // Runs without a transaction.
      return ExecuteNonQuery(CommandText, Connection, null);
    }
    //-------------------------------------------------------------------------
    public static void SetTransaction(DbDataAdapter DataAdapter, DbTransaction Transaction)
    {
      // Each of the four adapter commands is assigned only when it exists, so adapters that lack
      // an insert, update or delete command are fine. Passing null detaches them all from any
      // transaction.
      if (DataAdapter.SelectCommand != null)
        DataAdapter.SelectCommand.Transaction = Transaction;
      if (DataAdapter.InsertCommand != null)
        DataAdapter.InsertCommand.Transaction = Transaction;
      if (DataAdapter.UpdateCommand != null)
        DataAdapter.UpdateCommand.Transaction = Transaction;
      if (DataAdapter.DeleteCommand != null)
        DataAdapter.DeleteCommand.Transaction = Transaction;
    }
    //-------------------------------------------------------------------------
    public static bool UpdateTable(DbConnection Connection, string TableName, string[] MatchFields, object[] MatchValues, string[] UpdateFields, object[] UpdateValues)
    {
      // These asserts run only in debug builds. Release builds rely on the caller to pass
      // matching, non-null arrays.
      Debug.Assert(MatchFields != null && MatchValues != null && UpdateFields != null && UpdateValues != null);
      Debug.Assert(MatchFields.Length == MatchValues.Length && UpdateFields.Length == UpdateValues.Length);
      // Builds a parameterised filter. For example, MatchFields {"Id","Code"} on table T gives
      // "SELECT * FROM T WHERE Id = @Id AND Code = @Code". Table and field names are inserted as
      // written.
      string sql = "SELECT * FROM " + TableName + " WHERE ";
      for (int i = 0; i < MatchFields.Length; i++)
      {
        if (i > 0)
          sql += " AND ";
        sql += MatchFields[i] + " = @" + MatchFields[i];
      }
      // The command builder derives the update command from the adapter's select, so the select
      // must return the key columns the builder needs.
      using (DbDataAdapter adapter = CDbProviderFactory.CreateDataAdapter(sql, Connection))
      using (DbCommandBuilder builder = CDbProviderFactory.CreateCommandBuilder(adapter))
      using (DataTable table = new DataTable(TableName))
      {
        // One parameter is added per match field, with names matching the placeholders above and
        // values taken by the same index.
        for (int i = 0; i < MatchFields.Length; i++)
        {
          DbParameter parameter = adapter.SelectCommand.CreateParameter();
          parameter.ParameterName = "@" + MatchFields[i];
          parameter.Value = MatchValues[i];
          adapter.SelectCommand.Parameters.Add(parameter);
        }
        adapter.Fill(table);
        // Returns false when no row matches. Only the first row of the default view is changed,
        // even if several rows match.
        if (table.DefaultView.Count == 0)
          return false;
        for (int i = 0; i < UpdateFields.Length; i++)
          table.DefaultView[0][UpdateFields[i]] = UpdateValues[i];
        // Ends the row edit so the new values are committed before Update reads the row state.
        table.DefaultView[0].EndEdit();
        adapter.Update(table);
        return true;
      }
    }
    //-------------------------------------------------------------------------
    public static void InsertNoneRow(DataTable Table)
    {
      // Puts "" in every writable string column. Other columns keep their defaults, which is
      // usually DBNull. The row is added at once, so it is in the Added state.
      DataRow dt = Table.NewRow();
      foreach (DataColumn dAdd in Table.Columns)
      {
        if ((dAdd.DataType == typeof(string)) && (!dAdd.ReadOnly))
          dt[dAdd.Ordinal] = "";
      }
      Table.Rows.Add(dt);
    }
    //-------------------------------------------------------------------------
    public static DataRowView GetDataRowViewFromDefaultView(DataRow Row)
    {
      // Scans the table's default view in order. Returns null when the row is filtered out of that
      // view or belongs to no table view entry.
      foreach (DataRowView rowView in Row.Table.DefaultView)
        if (rowView.Row == Row)
          return rowView;
      return null;
    }
    //-------------------------------------------------------------------------
    public static object[] GetRowValues(string[] Fields, DataRow Row)
    {
      // Values come back in the order of Fields. A field name the table lacks makes the DataRow
      // indexer throw.
      List<object> result = new  List<object>();
      foreach (string field in Fields)
        result.Add(Row[field]);
      return result.ToArray(); 
    }
    //-------------------------------------------------------------------------
    private static void ThrowWrongDataParameterException()
    {
      // Shared by every helper that accepts an object. The message names DataRow and DataRowView
      // as the accepted types.
      throw new DataException("Parametre uygun değil, parametre olarak '" + typeof(DataRow).Name + "' veya '" + typeof(DataRowView).Name + "' kullanabilirsiniz !");
    }
    //-------------------------------------------------------------------------
    public static DataRow GetDataRow(object Data)
    {
      // A DataRowView is unwrapped to its underlying row. The return after the throw only
      // satisfies the compiler.
      if (Data is DataRow)
        return (Data as DataRow);
      else if (Data is DataRowView)
        return (Data as DataRowView).Row;
      else
      {
        ThrowWrongDataParameterException();
        return null;
      }
    }
    //-------------------------------------------------------------------------
    public static DataColumn GetDataColumn(object Data, string ColumnName)
    {
      // The column lookup returns null when the row's table has no column of that name.
      return GetDataRow(Data).Table.Columns[ColumnName];
    }
    //-------------------------------------------------------------------------
    public static object GetData(object Data, string ColumnName, DataRowVersion Version = DataRowVersion.Default)
    {
      // For a DataRow, the requested version is read directly; asking for a version the row lacks,
      // such as Original on an Added row, throws.
      if (Data is DataRow)
        return (Data as DataRow)[ColumnName, Version];
      else if (Data is DataRowView)
      {
        // With the Default version, the view's own indexer is used so the value follows the view's
        // row version. Any other version is read from the underlying row through the DataRow
        // branch.
        if (Version == DataRowVersion.Default)
          return (Data as DataRowView)[ColumnName];
        else
          return GetData((Data as DataRowView).Row, ColumnName, Version);
      }
      else
      {
        ThrowWrongDataParameterException();
        return null;
      }
    }
    //-------------------------------------------------------------------------
    public static object GetData(object Data, int Index, DataRowVersion Version = DataRowVersion.Default)
    {
      // Same dispatch as the name-based overload, by column ordinal.
      if (Data is DataRow)
        return (Data as DataRow)[Index, Version];
      else if (Data is DataRowView)
      {
        if (Version == DataRowVersion.Default)
          return (Data as DataRowView)[Index];
        else
          return GetData((Data as DataRowView).Row, Index, Version);
      }
      else
      {
        ThrowWrongDataParameterException();
        return null;
      }
    }
    //-------------------------------------------------------------------------
    public static T[] GetDatas<T>(DataView View, string ColumnName, DataRowVersion Version = DataRowVersion.Default)
    {
      // Walks the view in its current sort and filter order. The unboxing cast throws for DBNull
      // or a mismatched type unless T is object.
      List<T> result = new List<T>();
      foreach (DataRowView rowView in View)
        result.Add((T)GetData(rowView, ColumnName, Version));
      return result.ToArray();
    }
    //-------------------------------------------------------------------------
    public static object[] GetDatas(DataView View, string ColumnName, DataRowVersion Version = DataRowVersion.Default)
    {
      // Untyped form that leaves DBNull values as they are.
      return GetDatas<object>(View, ColumnName, Version);
    }
    //-------------------------------------------------------------------------
    public static bool CompareValues(object Value1, object Value2)
    {
      // Arrays are compared element by element, recursively, so two separate byte[] {1,2} compare
      // equal where Object.Equals would compare references. Arrays of different length are unequal
      // at once.
      if (Value1 is Array && Value2 is Array)
      {
        Array array1 = Value1 as Array;
        Array array2 = Value2 as Array;
        if (array1.Length != array2.Length)
          return false;
        else
          for (int i = 0; i < array1.Length; i++)
            if (!CompareValues(array1.GetValue(i), array2.GetValue(i)))
              return false;
        return true;
      }
      else
        return Object.Equals(Value1, Value2);
    }
    //-------------------------------------------------------------------------
    public static bool SetData(object Data, string ColumnName, object Value, bool IfDifferent = true)
    {
      // With IfDifferent, the cell's Default version is compared first. An equal value writes
      // nothing and returns false, which avoids needless row edits. The comparison uses the
      // caller's value before it passes through CUtils.GetDBNullIfNull.
      if (IfDifferent && CompareValues(Value, GetData(Data, ColumnName, DataRowVersion.Default)))
        return false;
      Value = CUtils.GetDBNullIfNull(Value);
      if (Data is DataRow)
        (Data as DataRow)[ColumnName] = Value;
      else if (Data is DataRowView)
        (Data as DataRowView)[ColumnName] = Value;
      else
        ThrowWrongDataParameterException();
      // True means the cell was written.
      return true;
    }
    //-------------------------------------------------------------------------
    public static bool SetData(object Data, int Index, object Value, bool IfDifferent = true)
    {
      // Ordinal-based twin of the name-based SetData, with the same skip-if-equal rule.
      if (IfDifferent && CompareValues(Value, GetData(Data, Index, DataRowVersion.Default)))
        return false;
      Value = CUtils.GetDBNullIfNull(Value);
      if (Data is DataRow)
        (Data as DataRow)[Index] = Value;
      else if (Data is DataRowView)
        (Data as DataRowView)[Index] = Value;
      else
        ThrowWrongDataParameterException();
      return true;
    }
    //-------------------------------------------------------------------------
    public static object GetDefaultValue(object Data, string ColumnName)
    {
      // Reads the column's DefaultValue from the table that owns the row or view.
      if (Data is DataRow)
        return (Data as DataRow).Table.Columns[ColumnName].DefaultValue;
      else if (Data is DataRowView)
        return (Data as DataRowView).DataView.Table.Columns[ColumnName].DefaultValue;
      else
      {
        ThrowWrongDataParameterException();
        return null;
      }
    }
    //-------------------------------------------------------------------------
    public static object GetDefaultValue(object Data, int Index)
    {
      if (Data is DataRow)
        return (Data as DataRow).Table.Columns[Index].DefaultValue;
      else if (Data is DataRowView)
        return (Data as DataRowView).DataView.Table.Columns[Index].DefaultValue;
      else
      {
        ThrowWrongDataParameterException();
        return null;
      }
    }
    //-------------------------------------------------------------------------
    public static DataViewRowState GetRowStateFilter(object Data)
    {
      // For a bare DataRow, the filter of the table's DefaultView is reported, not that of any
      // other view the row may appear in.
      if (Data is DataRow)
        return (Data as DataRow).Table.DefaultView.RowStateFilter;
      else if (Data is DataRowView)
        return (Data as DataRowView).DataView.RowStateFilter;
      else
      {
        ThrowWrongDataParameterException();
        return DataViewRowState.None;
      }
    }
    //-------------------------------------------------------------------------
    public static DataTable GetTable(object Data)
    {
      // For a DataRowView, the table is reached through its DataView.
      if (Data is DataRow)
        return (Data as DataRow).Table;
      else if (Data is DataRowView)
        return (Data as DataRowView).DataView.Table;
      else
      {
        ThrowWrongDataParameterException();
        return null;
      }
    }
    //-------------------------------------------------------------------------
    public static void CopyExtendedProperties(DataTable Source, DataTable Target)
    {
      // Table-level properties are copied first. Column properties are then copied only to target
      // columns with the same name, and source columns missing from the target are skipped.
      CUtils.CopyHashtable(Source.ExtendedProperties, Target.ExtendedProperties);
      foreach (DataColumn column in Source.Columns)
      {
        DataColumn targetColumn = Target.Columns[column.ColumnName];
        if (targetColumn != null)
          CUtils.CopyHashtable(column.ExtendedProperties, targetColumn.ExtendedProperties);
      }
    }
    //-------------------------------------------------------------------------
    public static void CancelRowView(DataRowView RowView)
    {
      // CancelEdit drops proposed values. RejectChanges then rolls back committed changes too; for
      // an Added row this removes it from the table. Detached rows have no table state to roll
      // back and are skipped.
      RowView.CancelEdit();
      if (RowView.Row.RowState != DataRowState.Detached)
        RowView.Row.RejectChanges();
    }
    //-------------------------------------------------------------------------
    public static void SetRowNotNullValues(DataRow Row)
    {
      // Defaults to replacing only cells that hold null values.
      SetRowNotNullValues(Row, true);
    }
    //-------------------------------------------------------------------------
    public static void SetRowNotNullValues(DataRow Row, bool OnlyNulls)
    {
      // With OnlyNulls false, every cell, not just empty ones, is passed through
      // CUtils.GetNotNullValue for its column type.
      foreach (DataColumn column in Row.Table.Columns)
        if (!OnlyNulls || CUtils.IsNull(Row[column.Ordinal]))
          Row[column.Ordinal] = CUtils.GetNotNullValue(Row[column.Ordinal], column.DataType);
    }
    //-------------------------------------------------------------------------
    public static void SetDefaultValues(DataTable Table)
    {
      foreach (DataColumn column in Table.Columns)
        SetDefaultValue(column);
    }
    //-------------------------------------------------------------------------
    public static void SetDefaultValue(DataColumn Column)
    {
      // Auto-increment and read-only columns keep their current defaults. An auto-increment column
      // generates its own values.
      if ((!Column.AutoIncrement) && (!Column.ReadOnly))
        Column.DefaultValue = CUtils.GetEmptyValue(Column.DataType);
    }
    //-------------------------------------------------------------------------
    public static void RemoveDefaultValues(DataTable Table)
    {
      // Auto-increment columns are left as they are, matching SetDefaultValue.
      foreach (DataColumn column in Table.Columns)
        if (!column.AutoIncrement)
          column.DefaultValue = null;
    }
    //-------------------------------------------------------------------------
    public static void RemoveDefaultValues(DataSet Data)
    {
      foreach (DataTable table in Data.Tables)
        RemoveDefaultValues(table);
    }
    //-------------------------------------------------------------------------
    public static bool CopyDataColumn(DataRow Source, DataRow Target, string Column, bool CopyNullValues = true,
      bool CopyEmptyValues = true, bool IfDifferent = true)
    {
      // IndexOf returns -1 for a missing column, which makes the copy a no-op returning false.
      int sourceIndex = Source.Table.Columns.IndexOf(Column);
      int targetIndex = Target.Table.Columns.IndexOf(Column);
      // All four conditions must hold. For example, with CopyNullValues false and a DBNull source
      // cell nothing is copied. With IfDifferent true and equal values nothing is copied either.
      // Empty is judged against the target column's empty value, not the source's.
      if ((sourceIndex != -1) && (targetIndex != -1) &&
        (CopyNullValues || !CUtils.IsNull(Source[sourceIndex])) &&
        (CopyEmptyValues || !Object.Equals(Source[sourceIndex], CUtils.GetEmptyValue(Target.Table.Columns[targetIndex].DataType))) &&
        (!IfDifferent || !CDataHelper.CompareValues(Source[sourceIndex], Target[targetIndex])))
      {
        Target[targetIndex] = Source[sourceIndex];
        return true;
      }
      else
        return false;
    }
    //-------------------------------------------------------------------------
    public static void CopyDataRow(DataRow Source, DataRow Target, string[] Columns = null, bool CopyNullValues = true,
      bool CopyEmptyValues = true, bool IfDifferent = true)
    {
      // A null Columns copies every source column by name. Columns the target lacks are skipped by
      // CopyDataColumn.
      if (Columns != null)
      {
        foreach (string column in Columns)
          CopyDataColumn(Source, Target, column, CopyNullValues, CopyEmptyValues, IfDifferent);
      }
      else
        foreach (DataColumn column in Source.Table.Columns)
          CopyDataColumn(Source, Target, column.ColumnName, CopyNullValues, CopyEmptyValues, IfDifferent);

      // Commits any edit the assignments started on the target.
      Target.EndEdit();
    }
    //-------------------------------------------------------------------------
    public static bool HasNextRow(int Count, int Position, bool Next)
    {
      // Checks that a neighbour exists in the chosen direction. For example, Count 5, Position 4
      // and Next true gives 5 < 5, so false. Position 0 and Next false gives false. Position 1 and
      // Next false gives true.
      return (Next && (Position + 1 < Count)) || (!Next && (Position > 0) && (Count > 1));
    }
    //-------------------------------------------------------------------------
    public static bool ReplaceRowValues(DataView View, int Position, bool Down, params string[] Fields)
    {
      // Swaps the named field values between the row at Position and its neighbour below when Down
      // is true, or above otherwise.
      if (HasNextRow(View.Count, Position, Down))
        return ReplaceRowValues(View[Position].Row, View[Position + (Down ? 1 : -1)].Row, Fields);
      else
        return false;
    }
    //-------------------------------------------------------------------------
    public static bool ReplaceRowValues(DataRow Source, DataRow Target, params string[] Fields)
    {
      bool assigned = false;
      foreach (string fieldName in Fields)
      {
        // The ordinal comes from the source table and is used on the target too, so both rows need
        // the same column layout. Field names missing from the source are skipped.
        DataColumn column = Source.Table.Columns[fieldName];
        if (column == null)
        {
          continue;
        }

        // Only differing values are swapped, so the result is true only when at least one field
        // changed.
        if (!CompareValues(Source[column.Ordinal], Target[column.Ordinal]))
        {
          object trans = Target[column.Ordinal];
          Target[column.Ordinal] = Source[column.Ordinal];
          Source[column.Ordinal] = trans;
          assigned = true;
        }
      }
        
      return assigned;
    }
    //-------------------------------------------------------------------------
    public static bool MoveRow(DataView View, int Position, bool Down)
    {
      // Reorders two adjacent rows physically in the table, so views without a sort show them
      // swapped.
      if (!HasNextRow(View.Count, Position, Down))
        return false;
      object rowViewCache = null;
      // Reads the DataView's non-public rowViewCache through CUtils. If that fails, nothing is
      // moved and false is returned.
      if (!CUtils.GetObjectFieldValue(View, "rowViewCache", ref rowViewCache))
        return false;
      Dictionary<DataRow, DataRowView> cache = rowViewCache as Dictionary<DataRow, DataRowView>;
      // The dictionary's key order is treated as the view's display order, so Position indexes
      // into it directly.
      List<DataRow> rows = new List<DataRow>(cache.Keys);
      DataRow first = rows[Position];
      DataRow second = rows[Position + (Down ? 1 : -1)];
      DataRowView firstView = cache[first];
      DataRowView secondView = cache[second];
      // Pending edits on both row views are committed before the cache entries are swapped, so
      // each row view now points at the other row's position.
      firstView.EndEdit();
      secondView.EndEdit();
      cache[first] = secondView;
      cache[second] = firstView;
      int firstIndex = View.Table.Rows.IndexOf(first);
      int secondIndex = View.Table.Rows.IndexOf(second);
      // Rows no longer in the table's Rows collection are not reordered, but true is still
      // returned.
      if ((firstIndex != -1) && (secondIndex != -1))
      {
        // BeginLoadData suspends notifications, index upkeep and constraint checks while the rows
        // are briefly out of the table. EndLoadData in the finally block restores them even if a
        // step throws.
        View.Table.BeginLoadData();
        try
        {
          // Orders the pair so firstIndex is the lower index. Removing the higher index first then
          // leaves the lower one valid.
          if (secondIndex < firstIndex)
          {
            int temp = firstIndex;
            firstIndex = secondIndex;
            secondIndex = temp;
            DataRow row = first;
            first = second;
            second = row;
          }

          DataRowState firstState = first.RowState;
          DataRowState secondState = second.RowState;
          // Added rows have no Original version, so their current values stand in. Other rows keep
          // their Original values so they can be restored after reinsertion.
          object[] firstData = first.RowState == DataRowState.Added ?
            first.ItemArray : GetDataRowData(first, DataRowVersion.Original);
          object[] secondData = second.RowState == DataRowState.Added ?
            second.ItemArray : GetDataRowData(second, DataRowVersion.Original);
          // Current values are saved separately so pending edits can be laid back on top of the
          // restored originals.
          object[] firstValues = first.ItemArray;
          object[] secondValues = second.ItemArray;
          // For example, with indices 2 and 5, row 5 is removed, then row 2. The former row 5 is
          // inserted at 2, then the former row 2 at 5.
          View.Table.Rows.RemoveAt(secondIndex);
          View.Table.Rows.RemoveAt(firstIndex);
          first.ItemArray = firstData;
          second.ItemArray = secondData;
          View.Table.Rows.InsertAt(second, firstIndex);
          View.Table.Rows.InsertAt(first, secondIndex);
          // Reinserted rows come back as Added. AcceptChanges makes the original data their
          // baseline again for rows that were Unchanged or Modified, while Added rows stay Added.
          if ((firstState == DataRowState.Unchanged) || (firstState == DataRowState.Modified))
            first.AcceptChanges();
          if ((secondState == DataRowState.Unchanged) || (secondState == DataRowState.Modified))
            second.AcceptChanges();
          // Reapplies the saved current values through SetData, which writes only differing cells.
          // A row that was Modified becomes Modified again against the restored original.
          SetDataRowData(first, firstValues);
          SetDataRowData(second, secondValues);
        }
        finally
        {
          View.Table.EndLoadData();
        }
      }
      return true;
    }
    //-------------------------------------------------------------------------
    public static bool MoveRow(DataView View, int Position, int Count, bool Down, params string[] Fields)
    {
      // Each step first swaps the named field values with the neighbour, then moves the row, and
      // the position advances with the row. For example, Position 3, Count 2 and Down move the row
      // from 3 to 4, then from 4 to 5. The first failing step stops the loop with false, leaving
      // earlier steps applied.
      for (int index = 0; index < Count; index++)
      {
        int newPosition = Position + index * (Down ? 1 : -1);
        if (!ReplaceRowValues(View, newPosition, Down, Fields) ||
            !MoveRow(View, newPosition, Down))
          return false;
      }
      return true;
    }
    //-------------------------------------------------------------------------
    public static bool MoveRow(DataView View, int Position, bool Down, params string[] Fields)
    {
      return MoveRow(View, Position, 1, Down, Fields);
    }
    //-------------------------------------------------------------------------
    public static object[] GetDataRowData(DataRow Row, DataRowVersion Version)
    {
      // One value per column in ordinal order, read at the given version.
      List<object> result = new List<object>();
      foreach (DataColumn column in Row.Table.Columns)
        result.Add(Row[column, Version]);
      return result.ToArray();
    }
    //-------------------------------------------------------------------------
    public static void SetDataRowData(DataRow Row, object[] Data)
    {
      // Data is indexed by column ordinal, so it needs at least as many entries as the table has
      // columns. Cells whose values already match are not written.
      foreach (DataColumn column in Row.Table.Columns)
        CDataHelper.SetData(Row, column.ColumnName, Data[column.Ordinal]);
    }
    //------------------------------------------------------------------------
    public static string GetXmlData(DataSet DataSet)
    {
      // Writes the data without an inline schema into memory and decodes the bytes as UTF-8.
      using (var stream = new System.IO.MemoryStream())
      {
        DataSet.WriteXml(stream, XmlWriteMode.IgnoreSchema);
        return System.Text.Encoding.UTF8.GetString(stream.ToArray());
      }
    }
    //------------------------------------------------------------------------
    public static string GetXmlData(DataTable Table)
    {
      using (var stream = new System.IO.MemoryStream())
      {
        Table.WriteXml(stream, XmlWriteMode.IgnoreSchema);
        return System.Text.Encoding.UTF8.GetString(stream.ToArray());
      }
    }
    //------------------------------------------------------------------------
    public static void SetXmlData(DataSet DataSet, string Data)
    {
      // An empty or null string is ignored. IgnoreSchema loads only data that fits the DataSet's
      // existing schema.
      if (string.IsNullOrEmpty(Data))
        return;
      using (var stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(Data)))
        DataSet.ReadXml(stream, XmlReadMode.IgnoreSchema);
    }
    //------------------------------------------------------------------------
    public static void SetXmlData(DataTable Table, string Data)
    {
      if (string.IsNullOrEmpty(Data))
        return;
      // Reads with the default mode, unlike the DataSet overload.
      using (var stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(Data)))
        Table.ReadXml(stream);
    }
    //------------------------------------------------------------------------
    public static string GetTableDataMember(DataTable Table)
    {
      string result = "";
      // Climbs through the first parent relation of each table and prepends each relation name,
      // giving a dotted path from the root. For example, Lines under Orders via "Orders_Lines" and
      // Orders under Customers via "Customers_Orders" give "Customers_Orders.Orders_Lines". A
      // table without parents gives "".
      while (Table.ParentRelations.Count > 0)
      {
        if (!String.IsNullOrEmpty(result))
          result = "." + result;
        result = Table.ParentRelations[0].RelationName + result;
        Table = Table.ParentRelations[0].ParentTable;
      }
      return result;
    }
    //------------------------------------------------------------------------
    public static DbParameter GetParameter(DbParameterCollection Parameters, string ColumnName)
    {
      // Matches on SourceColumn, not ParameterName, through CUtils.InvariantCompare. Returns the
      // first match or null.
      foreach (DbParameter parameter in Parameters)
        if (CUtils.InvariantCompare(parameter.SourceColumn, ColumnName))
          return parameter;
      return null;
    }
    //------------------------------------------------------------------------
    public static void SetAutoIncrementCurrentValue(DataColumn Column, int Value)
    {
      // Writes the column's non-public autoIncrementCurrent field through CUtils, setting the
      // counter used for the next generated value.
      CUtils.SetObjectFieldValue(Column, "autoIncrementCurrent", Value);
    }
    //------------------------------------------------------------------------
    public static int GetRowIndex(DataRow Row, string Filter, string Sort, DataViewRowState RowState)
    {
      // With a filter or sort, the index is the position within Table.Select's result. A row
      // outside that result gives -1.
      if (!String.IsNullOrEmpty(Filter) || !String.IsNullOrEmpty(Sort))
      {
        DataRow[] rows = Row.Table.Select(Filter, Sort, RowState);
        for (int i = 0; i < rows.Length; i++)
          if (rows[i] == Row)
            return i;
      }
      else
      {
        int index = -1;
        // DataRowState values share bits with DataViewRowState. For example, CurrentRows is 2|4|16
        // = 22, so an Added row (4 & 22 = 4) is counted and a Deleted row (8 & 22 = 0) is skipped.
        foreach (DataRow enuRow in Row.Table.Rows)
          if (((int)enuRow.RowState & (int)RowState) > 0)
          {
            index++;
            if (enuRow == Row)
              return index;
          }
      }
      return -1;
    }
    //------------------------------------------------------------------------
    public static int GetRowIndex(DataRow Row, string Filter, string Sort)
    {
      // The shorter overloads default to current rows in table order.
      return GetRowIndex(Row, Filter, Sort, DataViewRowState.CurrentRows);
    }
    //------------------------------------------------------------------------
    public static int GetRowIndex(DataRow Row, string Filter)
    {
      return GetRowIndex(Row, Filter, "");
    }
    //------------------------------------------------------------------------
    public static int GetRowIndex(DataRow Row)
    {
      return GetRowIndex(Row, "");
    }
    //------------------------------------------------------------------------
    public static DataRow GetRowByIndex(DataTable Table, int Index, string Filter, string Sort, DataViewRowState RowState)
    {
      // With a filter or sort, an out-of-range Index throws from the array access instead of
      // returning null.
      if (!String.IsNullOrEmpty(Filter) || !String.IsNullOrEmpty(Sort))
        return Table.Select(Filter, Sort, RowState)[Index];
      else
      {
        // Counts only rows whose state matches the filter, using the same bit test as GetRowIndex.
        // Returns null when Index is past the last match.
        int count = -1;
        foreach (DataRow row in Table.Rows)
          if (((int)row.RowState & (int)RowState) > 0)
          {
            count++;
            if (count == Index)
              return row;
          }
      }
      return null;
    }
    //------------------------------------------------------------------------
    public static DataRow GetRowByIndex(DataTable Table, int Index, string Filter, string Sort)
    {
      return GetRowByIndex(Table, Index, Filter, Sort, DataViewRowState.CurrentRows);
    }
    //------------------------------------------------------------------------
    public static DataRow GetRowByIndex(DataTable Table, int Index, string Filter)
    {
      return GetRowByIndex(Table, Index, Filter, "");
    }
    //------------------------------------------------------------------------
    public static DataRow GetRowByIndex(DataTable Table, int Index)
    {
      return GetRowByIndex(Table, Index, "");
    }
    //------------------------------------------------------------------------
    public static DbCommand CopyCommand(DbCommand Command, DbConnection Connection, DbTransaction Transaction)
    {
      // The factory is chosen from the command's runtime type, so the copy has the same provider
      // class.
      DbProviderFactory factory = CDbProviderFactory.GetFactory(Command.GetType());
      DbCommand newCommand = factory.CreateCommand();
      // Connection and transaction are assigned after the general copy so the new command uses the
      // ones passed in.
      CUtils.CopyObjectTo(Command, newCommand);
      newCommand.Connection = Connection;
      newCommand.Transaction = Transaction;
      // Parameters are cloned one by one instead of moved, since an ADO.NET parameter can belong
      // to only one collection at a time.
      foreach (DbParameter parameter in Command.Parameters)
        newCommand.Parameters.Add(CopyParameter(parameter));
      return newCommand;
    }
    //------------------------------------------------------------------------
    public static DbParameter CopyParameter(DbParameter Parameter)
    {
      DbProviderFactory factory = CDbProviderFactory.GetFactory(Parameter.GetType());
      DbParameter newParameter = factory.CreateParameter();
      CUtils.CopyObjectTo(Parameter, newParameter);
      return newParameter;
    }
    //------------------------------------------------------------------------
    public static DataTable GetParentTable(DataTable Table)
    {
      // Only the first parent relation is considered. A table without parents gives null.
      if (Table.ParentRelations.Count > 0)
        return Table.ParentRelations[0].ParentTable;
      else
        return null;
    }
    //------------------------------------------------------------------------
    public static DataRow GetParentRow(DataRow Row, DataRowVersion Version)
    {
      // Follows the first parent relation at the given version. Returns null when the table has no
      // parents or no parent row matches.
      if (Row.Table.ParentRelations.Count > 0)
        return Row.GetParentRow(Row.Table.ParentRelations[0], Version);
      else
        return null;
    }
    //------------------------------------------------------------------------
    public static DataRow GetParentRow(DataRow Row)
    {
      return GetParentRow(Row, DataRowVersion.Default);
    }
    //------------------------------------------------------------------------
    public static void DeleteRows(DataView View)
    {
      // The count is taken first because it shrinks as rows leave the view. Index 0 is always the
      // next remaining row. For example, a three-row view is emptied by deleting View[0] three
      // times.
      int count = View.Count;
      for (int index = 0; index < count; index++)
        View[0].Delete();
    }
    //------------------------------------------------------------------------
    public static void DeleteRows(DataTable Table)
    {
      DeleteRows(Table.DefaultView);
    }
    //------------------------------------------------------------------------
    public static string GetDataRelationName(string ParentTableName, string ChildTableName)
    {
      // For example, "Orders" and "Lines" give "Orders_Lines".
      return ParentTableName + "_" + ChildTableName;
    }
    //------------------------------------------------------------------------
    public static bool IsAllColumnsExists(DataTable Table, params string[] Columns)
    {
      // An empty Columns list returns true.
      foreach (string column in Columns)
        if (Table.Columns[column] == null)
          return false;
      return true;
    }
    //------------------------------------------------------------------------
    public static DataTable PrepareForSerialization(DataTable Table)
    {
      // Changes the table in place and returns the same instance. Constraints, extended
      // properties, captions and column defaults are removed; a null caption makes DataColumn
      // report its column name.
      Table.ExtendedProperties.Clear();
      Table.Constraints.Clear();
      foreach (DataColumn column in Table.Columns)
      {
        column.ExtendedProperties.Clear();
        column.Caption = null;
        column.DefaultValue = DBNull.Value;
      }
      return Table;
    }
    //------------------------------------------------------------------------
    public static DataSet PrepareForSerialization(DataSet Data)
    {
      // Clears the set's and every relation's extended properties, then strips each table.
      Data.ExtendedProperties.Clear();
      foreach (DataRelation relation in Data.Relations)
        relation.ExtendedProperties.Clear();
      foreach (DataTable table in Data.Tables)
        PrepareForSerialization(table);
      return Data;
    }
    //------------------------------------------------------------------------
    public static bool IsServerExists(CDbServerConnectionInfo ConnectionInfo, CDataProviderType DataProvider)
    {
      // Only the Sql provider is actually tried; other providers return false without connecting.
      // A failed Open throws instead of returning false.
      using (DbConnection cn = CDbConnectionProvider.GetDbProviderFactory(DataProvider).CreateConnection())
        if (DataProvider == CDataProviderType.Sql)
        {
          // An empty database name leaves Initial Catalog out, so only the server is reached.
          cn.ConnectionString = GetMSSqlServerConnectionString(ConnectionInfo.ServerAddress,
            ConnectionInfo.TrustedConnection, ConnectionInfo.UserName, ConnectionInfo.Password, "", "");
          cn.Open();
          cn.Close();
          return true;
        }
      return false;
    }
    //------------------------------------------------------------------------
    public static bool IsMSAccessDatabaseExists(string FileName)
    {
      return System.IO.File.Exists(FileName);
    }
    //------------------------------------------------------------------------
    public static bool IsMSSqlServerDatabaseExists(string ServerAddress, bool TrustedConnection, string UserName, string Password, string DatabaseName)
    {
      // Connects without a catalog and looks the name up in the server's sysdatabases list.
      string conString = GetMSSqlServerConnectionString(ServerAddress, TrustedConnection, UserName, Password, "", "");
      using (DbConnection cn = SqlProviderFactory.CreateConnection())
      {
        cn.ConnectionString = conString;
        cn.Open();
        using (DbCommand cmd = cn.CreateCommand())
        {
          cmd.CommandText = "select * from sysdatabases where name = @name";
          DbParameter parameter = cmd.CreateParameter();
          parameter.ParameterName = "@name";
          // Passing the name as a parameter keeps it out of the SQL text.
          parameter.Value = CUtils.GetDBNullIfNull(DatabaseName);
          cmd.Parameters.Add(parameter);
          // ExecuteScalar gives null when no row matches, so any returned value means the database
          // exists.
          return !CUtils.IsNull(cmd.ExecuteScalar());
        }
      }
    }
    //------------------------------------------------------------------------
    public static bool IsDatabaseExists(CDbConnectionInfo ConnectionInfo, string DatabaseName)
    {
      // The stored connection string is parsed into its keys so they can be passed on separately.
      System.Data.Common.DbConnectionStringBuilder builder = CDbConnectionProvider.CreateConnectionStringBuilder(ConnectionInfo.DataProvider);
      builder.ConnectionString = ConnectionInfo.ConnectionString;
      // The Sql branch is chosen by provider type, while the Access branch is chosen by data
      // source type.
      if (ConnectionInfo.DataProvider == CDataProviderType.Sql)
        return IsMSSqlServerDatabaseExists(CUtils.GetNotNullStringValue(builder["Data Source"]),
          CUtils.GetNotNullBoolValue(builder["Integrated Security"]), CUtils.GetNotNullStringValue(builder["User ID"]),
          CUtils.GetNotNullStringValue(builder["Password"]), DatabaseName);
      else if (ConnectionInfo.DataSource == CDataSourceType.Access)
        return IsMSAccessDatabaseExists(Framework.IO.CIOHelper.ChangeFileName(CUtils.GetNotNullStringValue(builder["Data Source"]), DatabaseName));
      // For Access, the database is a file: the file name inside the Data Source path is replaced
      // by DatabaseName and that file is checked. Other combinations give false.
      return false;
    }
    //------------------------------------------------------------------------
    public static CDbConnectionInfo GetMSSqlServerConnectionInfo(CDbServerConnectionInfo ServerConnectionInfo, string DatabaseName)
    {
      // Without server details, the local server "." with integrated security is used and no
      // suffix is added.
      string conString = "";
      if (ServerConnectionInfo != null)
        conString = CDataHelper.GetMSSqlServerConnectionString(ServerConnectionInfo.ServerAddress,
          ServerConnectionInfo.TrustedConnection, ServerConnectionInfo.UserName, ServerConnectionInfo.Password,
          DatabaseName, ServerConnectionInfo.DbNameSuffix);
      else
        conString = CDataHelper.GetMSSqlServerConnectionString(".", true, "", "", DatabaseName, "");
      return new CDbConnectionInfo(CDataSourceType.Sql, CDataProviderType.Sql, conString);
    }
    //------------------------------------------------------------------------
    public static DataTable GetDataTableFromDataSource(object DataSource, string DataMember)
    {
      // A BindingSource is unwrapped. Its own DataMember is used only when the caller gave none.
      if (DataSource is BindingSource)
      {
        BindingSource source = DataSource as BindingSource;
        if (string.IsNullOrEmpty(DataMember))
          return GetDataTableFromDataSource(source.DataSource, source.DataMember);
        else
          return GetDataTableFromDataSource(source.DataSource, DataMember);
      }
      else
      {
        // Without a member name, a DataTable is returned as is and a DataView gives its table.
        // Other sources give null.
        if (string.IsNullOrEmpty(DataMember))
        {
          if (DataSource is DataTable)
            return DataSource as DataTable;
          else if (DataSource is DataView)
            return (DataSource as DataView).Table;
          else
            return null;
        }
        else
        {
          // With a member name, the lookup moves up to the owning DataSet, which is null for a
          // table outside any set.
          if (DataSource is DataTable)
            return GetDataTableFromDataSource((DataSource as DataTable).DataSet, DataMember);
          else if (DataSource is DataView)
            return GetDataTableFromDataSource((DataSource as DataView).Table.DataSet, DataMember);
          else if (DataSource is DataSet)
          {
            // The name is tried first as a table, then as a relation, which gives the relation's
            // child table. For example, DataMember "Orders_Lines" that is no table name yields
            // Lines. Dotted paths match neither and give null.
            if ((DataSource as DataSet).Tables[DataMember] != null)
              return (DataSource as DataSet).Tables[DataMember];
            else if ((DataSource as DataSet).Relations[DataMember] != null)
              return (DataSource as DataSet).Relations[DataMember].ChildTable;
          }
          return null;
        }
      }
    }
    //------------------------------------------------------------------------
    public static DataTable GetDataTableFromDataSource(object DataSource)
    {
      return GetDataTableFromDataSource(DataSource, "");
    }
    //------------------------------------------------------------------------
    public static bool IsNewRow(DataRow Row)
    {
      // Detached rows count as new along with Added ones, so a row built by NewRow but not yet
      // added is included.
      return (Row.RowState == DataRowState.Detached) || (Row.RowState == DataRowState.Added);
    }
    //------------------------------------------------------------------------
    public static bool IsModifiedRow(DataRow Row)
    {
      return (Row.RowState == DataRowState.Modified);
    }
    //------------------------------------------------------------------------
    public static bool IsNewRowView(DataRowView RowView)
    {
      // The view overloads simply test the underlying row.
      return IsNewRow(RowView.Row);
    }
    //------------------------------------------------------------------------
    public static bool IsModifiedRowView(DataRowView RowView)
    {
      return IsModifiedRow(RowView.Row);
    }
    //------------------------------------------------------------------------
    public static bool IsNewRow(object Data)
    {
      // Object overloads accept a DataRow or a DataRowView and throw for anything else.
      return IsNewRow(GetDataRow(Data));
    }
    //------------------------------------------------------------------------
    public static bool IsModifiedRow(object Data)
    {
      return IsModifiedRow(GetDataRow(Data));
    }
    //------------------------------------------------------------------------
    public static void BeginEdit(object Data)
    {
      // Dispatches on the runtime type, like the cell helpers.
      if (Data is DataRow)
        (Data as DataRow).BeginEdit();
      else if (Data is DataRowView)
        (Data as DataRowView).BeginEdit();
      else
        ThrowWrongDataParameterException();
    }
    //------------------------------------------------------------------------
    public static void EndEdit(object Data)
    {
      if (Data is DataRow)
        (Data as DataRow).EndEdit();
      else if (Data is DataRowView)
        (Data as DataRowView).EndEdit();
      else
        ThrowWrongDataParameterException();
    }
    //------------------------------------------------------------------------
    public static void EndEditView(DataView View)
    {
      // Only rows that are new or being edited are ended, so settled rows are untouched.
      foreach (DataRowView rowView in View)
        if (rowView.IsNew || rowView.IsEdit)
          rowView.EndEdit();
    }
    //------------------------------------------------------------------------
    public static void MergeData(DataSet Source, DataSet Target)
    {
      // preserveChanges true keeps the target's pending values over incoming ones. Schema the
      // target lacks is ignored, not added.
      Target.Merge(Source, true, MissingSchemaAction.Ignore);
    }
    //------------------------------------------------------------------------
    public static void MergeData(DataTable Source, DataTable Target)
    {
      Target.Merge(Source, true, MissingSchemaAction.Ignore);
    }
    //------------------------------------------------------------------------
    public static bool IsMainTable(DataTable Table)
    {
      // A table with no parent relations counts as a main table.
      return (Table.ParentRelations.Count == 0);
    }
    //------------------------------------------------------------------------
    public static bool IsUsedInParentTableRelations(DataTable Table, DataColumn Column)
    {
      // True when the column is a child-side column of any relation into this table, matched by
      // reference.
      foreach (DataRelation relation in Table.ParentRelations)
        foreach (DataColumn childColumn in relation.ChildColumns)
          if (Column == childColumn)
            return true;
      return false;
    }
    //------------------------------------------------------------------------
    public static bool IsUsedInParentTableRelations(DataTable Table, string ColumnName)
    {
      DataColumn column = Table.Columns[ColumnName];
      // The assert runs only in debug builds; in release, a missing name passes null on and the
      // search returns false.
      Debug.Assert(column != null);
      return IsUsedInParentTableRelations(Table, column);
    }
    //------------------------------------------------------------------------
    public static bool IsUsedInChildTableRelations(DataTable Table, DataColumn Column)
    {
      // True when the column is a parent-side column of any relation out of this table.
      foreach (DataRelation relation in Table.ChildRelations)
        foreach (DataColumn parentColumn in relation.ParentColumns)
          if (Column == parentColumn)
            return true;
      return false;
    }
    //------------------------------------------------------------------------
    public static bool IsUsedInChildTableRelations(DataTable Table, string ColumnName)
    {
      DataColumn column = Table.Columns[ColumnName];
      Debug.Assert(column != null);
      return IsUsedInChildTableRelations(Table, column);
    }
    //------------------------------------------------------------------------
    public static void SetParentRowStates(DataRow Row)
    {
      foreach (DataRelation relation in Row.Table.ParentRelations)
      {
        // Each parent relation is followed, and only parents still Unchanged are handled.
        DataRow parentRow = Row.GetParentRow(relation);
        if ((parentRow != null) && (parentRow.RowState == DataRowState.Unchanged))
        {
          // EndEdit commits any pending edit first. If that edit changed values, the row is
          // already Modified and SetModified, which accepts only Unchanged rows, is skipped.
          parentRow.EndEdit();
          if (parentRow.RowState == DataRowState.Unchanged)
            parentRow.SetModified();
          // Recurses so every ancestor up the relation chains is marked Modified.
          SetParentRowStates(parentRow);
        }
      }
    }
    //------------------------------------------------------------------------
    public static DataRowView[] DataViewToArray(DataView View)
    {
      // Makes a fixed snapshot of the view's current rows, which later changes to the view do not
      // affect.
      DataRowView[] result = new DataRowView[View.Count];
      View.CopyTo(result, 0);
      return result;
    }
    //------------------------------------------------------------------------
    public static bool IsTableLoaded(DataTable Table)
    {
      // Reads DataTable's non-public initialLoad field through CUtils and unboxes it.
      return (bool)CUtils.GetObjectFieldValue(Table, "initialLoad");
    }
    //------------------------------------------------------------------------
    public static DataRowVersion GetDataRowVersion(bool OriginalValue)
    {
      // Maps a flag to Original or Current, never to Default or Proposed.
      return OriginalValue ? DataRowVersion.Original : DataRowVersion.Current;
    }
  }
}
