/*
 * Finds records that match a condition, either by running a generated SELECT against a database
 * connection or by scanning rows already held in a DataView, DataTable or other enumerable. It
 * computes minimum, maximum or other aggregate values in the same two ways. Every database Search
 * overload ends in one core method that builds the query, opens the connection only if needed,
 * reads the first result row and returns a count or a row id. The other overloads fill in
 * defaults: an empty filter, no selection fields, Equal operators, position 0 or a table's
 * DefaultView. Instance methods supply the stored connection and builder plus a transaction
 * fetched from the handler at each call, while static methods take them as arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Framework.Data;
using Framework.Data.Sql;
using Framework.Project.Info;
using Framework.Utils;

namespace Framework.Project.Data
{
	/// <summary>
	/// Holds a connection, a transaction source and a SQL builder so that the instance overloads
	/// can call the static ones without the caller passing them each time. The in-memory overloads
	/// and all static overloads use no instance state.
	/// </summary>
	public class					CDataSearch
			{
			/// <summary>
			/// Connection used by every instance overload. It may be left closed, since the core
			/// search and the aggregate query open it themselves and close it again only when they
			/// were the ones that opened it.
			/// </summary>
			public DbConnection		Connection = null;
			/// <summary>
			/// Optional handler asked for the current transaction each time an instance method
			/// runs; when it is null, instance queries run with a null transaction.
			/// </summary>
			public CGetTransactionEventHandler
									OnGetTransaction = null;
			/// <summary>
			/// Turns condition objects into the filter of generated SELECTs and supplies the
			/// database type used to render the SQL text.
			/// </summary>
			public CSqlBuilder		SqlBuilder = null;

			/// <summary>
			/// Stores the three collaborators as given. None of them is checked for null, so a null
			/// connection or builder only shows up when a query runs.
			/// </summary>
			public					CDataSearch(DbConnection Connection, CGetTransactionEventHandler OnGetTransaction, CSqlBuilder SqlBuilder)
				{
				this.Connection = Connection;
				this.OnGetTransaction = OnGetTransaction;
				this.SqlBuilder = SqlBuilder;
				}
							
			/// <summary>
			/// Builds a searcher with no transaction handler, so GetTransaction returns null for
			/// it.
			/// </summary>
			public					CDataSearch(DbConnection Connection, CSqlBuilder SqlBuilder)
							: this(Connection, null, SqlBuilder)
				{
				}

			/// <summary>
			/// Called once per instance query and not cached, so the handler can hand back a
			/// different transaction, or none, as surrounding work begins and ends.
			/// </summary>
			public DbTransaction	GetTransaction()
				{
				if (OnGetTransaction != null)
					return OnGetTransaction();

				return null;
				}

			/// <summary>
			/// Core database search: selects from the table that owns the condition's first field
			/// and reads at most one row. With GetCount true it returns the record count. Otherwise
			/// it returns the row id of the first row read, or 0 when nothing matches, and copies
			/// that row's selection fields into SelectionValues. The reader goes back to the caller
			/// through DataReader and is not closed here. Command must already exist because only
			/// its text, connection and transaction are set. Example: a condition matching ids 4
			/// and 9 with GetCount false returns whichever the database yields first.
			/// </summary>
			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CConditionInfo ConditionInfo, string Filter, bool GetCount, CFieldInfo[] SelectionFields, ref object[] SelectionValues, ref DbCommand Command, ref DbDataReader DataReader)
				{
				int Count = 0;
				// Only the first field's owner names the FROM table, so the condition is expected
				// to begin with a field of the table being searched.
				CFieldInfo FirstField = ConditionInfo.GetFirstField();
				CSqlSelectCommand SelectCommand = new CSqlSelectCommand();
				bool WasOpen;
				
				SelectCommand.DataSource = new CSqlDataObject(FirstField.Owner.Name);
				SelectCommand.Fields = new CSqlFieldList();

				// The count is aliased _RECORDCOUNT_ so that the read below can pick it by name;
				// this alias and the name used in that read must stay identical.
				if (GetCount == true)
					SelectCommand.Fields.Add(new CSqlAggregateField(new CSqlAllField(FirstField.Owner.Name), CSqlAggregateFunction.Count, "_RECORDCOUNT_"));
				else
					{
					// The row id column is selected in every non-count query because its value
					// becomes the return value.
					SelectCommand.Fields.Add(new CSqlDataField(FirstField.Owner.Name, CProjectInfoHelper.RowIDField.Name));

					// Each selection field is qualified here by its own owner's name; the values
					// are read back below by the bare field name, in the same order as the array.
					if (SelectionFields != null)
						{
						for (int i = 0; i < SelectionFields.Length; i++)
							SelectCommand.Fields.Add(new CSqlDataField(SelectionFields[i].Owner.Name, SelectionFields[i].Name));
						}
					}

				// The builder turns the condition into the managed filter. A non-empty Filter
				// string is then added to it as an extra unmanaged condition holding the text as
				// given.
				SelectCommand.Filter = SqlBuilder.GetCondition(ConditionInfo);
				if (!string.IsNullOrEmpty(Filter))
					SelectCommand.Filter.Add(new CSqlUnManagedCondition(Filter));

				// Connection and transaction are set on the command on every call, so a reused
				// command follows the arguments of the current call rather than the ones it was
				// created with.
				Command.CommandText = SelectCommand.ToSql(SqlBuilder.DatabaseType);
				Command.Connection = Connection;
				Command.Transaction = Transaction;

				// Records whether the caller's connection was already open so the finally block
				// closes it only when this method opened it. A connection the caller keeps open,
				// for example around a transaction, stays open.
				WasOpen = Connection.State == ConnectionState.Open;
				if (!WasOpen)
					Connection.Open();

				try {
					// The reader is written into the ref argument before any row is read, so a
					// caller can still close it if Read or a later value lookup throws.
					DataReader = Command.ExecuteReader();
					// Only the first row is read. No ordering is set on the SELECT here, so with
					// several matches the chosen row, and therefore the returned row id, is
					// whatever the database returns first.
					if (DataReader.Read())
						{
						if (GetCount == true)
							Count = CUtils.GetNotNullIntValue(DataReader["_RECORDCOUNT_"]);
						else
							{
							// In non-count mode Count holds a row id, not a number of rows.
							Count = CUtils.GetNotNullIntValue(DataReader[CProjectInfoHelper.RowIDField.Name]);

							if (SelectionFields != null)
								{
								// SelectionValues is replaced only when a row was read. With no
								// match it keeps whatever the caller passed in, so callers should
								// test the return value before using it.
								SelectionValues = new object[SelectionFields.Length];

								for (int i = 0; i < SelectionFields.Length; i++)
									SelectionValues[i] = DataReader[SelectionFields[i].Name];
								}
							}
						}
					}
				finally {
					// Runs even when the query throws, putting the connection back in the state it
					// had on entry.
					if (!WasOpen)
						Connection.Close();
					}

				// Stays 0 when no row was read.
				return Count;
				}
			
			/// <summary>
			/// Same search with a private reader that is closed in finally once the result has been
			/// taken, so callers never see a reader. The Command passed by ref is reused, not
			/// disposed.
			/// </summary>
			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CConditionInfo ConditionInfo, string Filter, bool GetCount, CFieldInfo[] SelectionFields, ref object[] SelectionValues, ref DbCommand Command)
				{
				DbDataReader DataReader = null;

				try {
					return Search(Connection, Transaction, SqlBuilder, ConditionInfo, Filter, GetCount, SelectionFields, ref SelectionValues, ref Command, ref DataReader);
					}
				finally {
					// Close is skipped when the core method threw before a reader was assigned, or
					// when the reader is already closed.
					if (!(DataReader == null || DataReader.IsClosed))
						DataReader.Close();
					}
				}
		
			/// <summary>
			/// Accepts the command by value so callers can pass a command without ref. The core can
			/// only change this parameter copy, never the caller's variable.
			/// </summary>
			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CConditionInfo ConditionInfo, string Filter, bool GetCount, CFieldInfo[] SelectionFields, ref object[] SelectionValues, DbCommand Command)
				{
				return Search(Connection, Transaction, SqlBuilder, ConditionInfo, Filter, GetCount, SelectionFields, ref SelectionValues, ref Command);
				}

			/// <summary>
			/// Creates a command with empty text, which the core fills in, and disposes it when the
			/// search returns or throws.
			/// </summary>
			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CConditionInfo ConditionInfo, string Filter, bool GetCount, CFieldInfo[] SelectionFields, ref object[] SelectionValues)
				{
				using (DbCommand Command = CDbProviderFactory.CreateCommand("", Connection, Transaction))
					return Search(Connection, Transaction, SqlBuilder, ConditionInfo, Filter, GetCount, SelectionFields, ref SelectionValues, Command);
				}

			/// <summary>
			/// With no selection fields, SelectionValues is never read or set, so a throwaway local
			/// is passed.
			/// </summary>
			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CConditionInfo ConditionInfo, string Filter, bool GetCount)
				{
				object[] SelectionValues = null;

				return Search(Connection, Transaction, SqlBuilder, ConditionInfo, Filter, GetCount, null, ref SelectionValues);
				}
	
			/// <summary>
			/// Returns the row id of the first match, or 0, because GetCount defaults to false.
			/// </summary>
			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CConditionInfo ConditionInfo, string Filter)
				{
				return Search(Connection, Transaction, SqlBuilder, ConditionInfo, Filter, false);
				}

			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CConditionInfo ConditionInfo)
				{
				return Search(Connection, Transaction, SqlBuilder, ConditionInfo, "");
				}

			/// <summary>
			/// Fills SelectionValues from the first matching row and returns its row id, with no
			/// extra filter.
			/// </summary>
			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CConditionInfo ConditionInfo, CFieldInfo[] SelectionFields, ref object[] SelectionValues)
				{
				return Search(Connection, Transaction, SqlBuilder, ConditionInfo, "", false, SelectionFields, ref SelectionValues);
				}

			/// <summary>
			/// Tells whether a record other than RowID matches the condition: false when nothing
			/// matches, true when the first match has a different row id. Example: RowID 7 with a
			/// first match of id 12 gives true, and a first match of id 7 gives false. Only the
			/// first matching row is checked, so with matches 7 and 12 the answer depends on which
			/// one comes first.
			/// </summary>
			public static bool		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CConditionInfo ConditionInfo, int RowID)
				{
				int Count = Search(Connection, Transaction, SqlBuilder, ConditionInfo);
				
				if (Count == 0)
					return false;
				else
					return Count != RowID;
				}
			

			/// <summary>
			/// Builds a condition from parallel arrays: entry i compares Fields[i] with Values[i]
			/// using Operators[i], or using Equal for every entry when Operators is null. Values,
			/// and Operators when given, need at least Fields.Length entries or the indexing
			/// throws. The result then goes through the same core search, so the owner of the first
			/// field decides the table.
			/// </summary>
			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CFieldInfo[] Fields, CCompareOperator[] Operators, object[] Values, string Filter, bool GetCount, CFieldInfo[] SelectionFields, ref object[] SelectionValues, ref DbCommand Command, ref DbDataReader DataReader)
				{
				CConditionInfo Criteria = new CConditionInfo();

				for (int i = 0; i < Fields.Length; i++)
					CConditionItemInfo.Create(Criteria, null, Fields[i], (Operators == null ? CCompareOperator.Equal : Operators[i]), Values[i]);
				
				return Search(Connection, Transaction, SqlBuilder, Criteria, Filter, GetCount, SelectionFields, ref SelectionValues, ref Command, ref DataReader);
				}
			
			/// <summary>
			/// Array form that hides the reader; it is closed in finally just as in the
			/// condition-based overload.
			/// </summary>
			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CFieldInfo[] Fields, CCompareOperator[] Operators, object[] Values, string Filter, bool GetCount, CFieldInfo[] SelectionFields, ref object[] SelectionValues, ref DbCommand Command)
				{
				DbDataReader DataReader = null;

				try {
					return Search(Connection, Transaction, SqlBuilder, Fields, Operators, Values, Filter, GetCount, SelectionFields, ref SelectionValues, ref Command, ref DataReader);
					}
				finally {
					if (!(DataReader == null || DataReader.IsClosed))
						DataReader.Close();
					}
				}
			
			/// <summary>
			/// Array form taking the command by value and passing it on by ref through the
			/// parameter copy.
			/// </summary>
			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CFieldInfo[] Fields, CCompareOperator[] Operators, object[] Values, string Filter, bool GetCount, CFieldInfo[] SelectionFields, ref object[] SelectionValues, DbCommand Command)
				{
				return Search(Connection, Transaction, SqlBuilder, Fields, Operators, Values, Filter, GetCount, SelectionFields, ref SelectionValues, ref Command);
				}
			
			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CFieldInfo[] Fields, CCompareOperator[] Operators, object[] Values, string Filter, bool GetCount, CFieldInfo[] SelectionFields, ref object[] SelectionValues)
				{
				using (DbCommand Command = CDbProviderFactory.CreateCommand("", Connection, Transaction))
					return Search(Connection, Transaction, SqlBuilder, Fields, Operators, Values, Filter, GetCount, SelectionFields, ref SelectionValues, Command);
				}
			
			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CFieldInfo[] Fields, CCompareOperator[] Operators, object[] Values, string Filter, bool GetCount)
				{
				object[] SelectionValues = null;

				return Search(Connection, Transaction, SqlBuilder, Fields, Operators, Values, Filter, GetCount, null, ref SelectionValues);
				}
	
			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CFieldInfo[] Fields, CCompareOperator[] Operators, object[] Values, string Filter)
				{
				return Search(Connection, Transaction, SqlBuilder, Fields, Operators, Values, Filter, false);
				}

			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CFieldInfo[] Fields, CCompareOperator[] Operators, object[] Values)
				{
				return Search(Connection, Transaction, SqlBuilder, Fields, Operators, Values, "");
				}

			/// <summary>
			/// Equality search on each field in turn; returns the first matching row id, or 0 when
			/// nothing matches.
			/// </summary>
			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CFieldInfo[] Fields, object[] Values)
				{
				return Search(Connection, Transaction, SqlBuilder, Fields, null, Values);
				}

			/// <summary>
			/// Equality search that also copies the selection fields of the first match into
			/// SelectionValues.
			/// </summary>
			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CFieldInfo[] Fields, object[] Values, CFieldInfo[] SelectionFields, ref object[] SelectionValues)
				{
				return Search(Connection, Transaction, SqlBuilder, Fields, null, Values, "", false, SelectionFields, ref SelectionValues);
				}

			/// <summary>
			/// Array form of the duplicate check: false when nothing matches, true when the first
			/// match's row id differs from RowID. Example: Fields {Code}, Values {'X'} and RowID 3,
			/// where the row with Code 'X' has id 3, gives false.
			/// </summary>
			public static bool		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CFieldInfo[] Fields, object[] Values, int RowID)
				{
				int Count = Search(Connection, Transaction, SqlBuilder, Fields, Values);
				
				if (Count == 0)
					return false;
				else
					return Count != RowID;
				}
			

			/// <summary>
			/// Single-field overloads wrap the field, operator and value into one-element arrays
			/// and reuse the array versions.
			/// </summary>
			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CFieldInfo FieldInfo, CCompareOperator Operator, object Value, string Filter, bool GetCount, CFieldInfo[] SelectionFields, ref object[] SelectionValues, ref DbCommand Command, ref DbDataReader DataReader)
				{
				return Search(Connection, Transaction, SqlBuilder, new CFieldInfo[] { FieldInfo }, new CCompareOperator[] { Operator }, new object[] { Value }, Filter, GetCount, SelectionFields, ref SelectionValues, ref Command, ref DataReader);
				}
			
			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CFieldInfo FieldInfo, CCompareOperator Operator, object Value, string Filter, bool GetCount, CFieldInfo[] SelectionFields, ref object[] SelectionValues, ref DbCommand Command)
				{
				return Search(Connection, Transaction, SqlBuilder, new CFieldInfo[] { FieldInfo }, new CCompareOperator[] { Operator }, new object[] { Value }, Filter, GetCount, SelectionFields, ref SelectionValues, ref Command);
				}
			
			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CFieldInfo FieldInfo, CCompareOperator Operator, object Value, string Filter, bool GetCount, CFieldInfo[] SelectionFields, ref object[] SelectionValues)
				{
				return Search(Connection, Transaction, SqlBuilder, new CFieldInfo[] { FieldInfo }, new CCompareOperator[] { Operator }, new object[] { Value }, Filter, GetCount, SelectionFields, ref SelectionValues);
				}
			
			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CFieldInfo FieldInfo, CCompareOperator Operator, object Value, string Filter, bool GetCount)
				{
				return Search(Connection, Transaction, SqlBuilder, new CFieldInfo[] { FieldInfo }, new CCompareOperator[] { Operator }, new object[] { Value }, Filter, GetCount);
				}

			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CFieldInfo FieldInfo, CCompareOperator Operator, object Value, string Filter)
				{
				return Search(Connection, Transaction, SqlBuilder, new CFieldInfo[] { FieldInfo }, new CCompareOperator[] { Operator }, new object[] { Value }, Filter);
				}

			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CFieldInfo FieldInfo, CCompareOperator Operator, object Value)
				{
				return Search(Connection, Transaction, SqlBuilder, new CFieldInfo[] { FieldInfo }, new CCompareOperator[] { Operator }, new object[] { Value });
				}

			/// <summary>
			/// Single-field equality search. No operator array is built, so the array overload it
			/// reaches passes null and Equal is applied.
			/// </summary>
			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CFieldInfo FieldInfo, object Value)
				{
				return Search(Connection, Transaction, SqlBuilder, new CFieldInfo[] { FieldInfo }, new object[] { Value });
				}

			public static int		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CFieldInfo FieldInfo, object Value, CFieldInfo[] SelectionFields, ref object[] SelectionValues)
				{
				return Search(Connection, Transaction, SqlBuilder, new CFieldInfo[] { FieldInfo }, new object[] { Value }, SelectionFields, ref SelectionValues);
				}

			/// <summary>
			/// Single-field duplicate check; RowID is compared exactly as in the array form.
			/// </summary>
			public static bool		Search(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CFieldInfo FieldInfo, object Value, int RowID)
				{
				return Search(Connection, Transaction, SqlBuilder, new CFieldInfo[] { FieldInfo }, new object[] { Value }, RowID);
				}
						

			/// <summary>
			/// Instance overloads from here on mirror the static ones. They pass the stored
			/// Connection and SqlBuilder plus whatever transaction GetTransaction returns at the
			/// moment of the call.
			/// </summary>
			public int				Search(CConditionInfo ConditionInfo, string Filter, bool GetCount, CFieldInfo[] SelectionFields, ref object[] SelectionValues, ref DbCommand Command, ref DbDataReader DataReader)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, ConditionInfo, Filter, GetCount, SelectionFields, ref SelectionValues, ref Command, ref DataReader);
				}
						
			public int				Search(CConditionInfo ConditionInfo, string Filter, bool GetCount, CFieldInfo[] SelectionFields, ref object[] SelectionValues, ref DbCommand Command)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, ConditionInfo, Filter, GetCount, SelectionFields, ref SelectionValues, ref Command);
				}
						
			public int				Search(CConditionInfo ConditionInfo, string Filter, bool GetCount, CFieldInfo[] SelectionFields, ref object[] SelectionValues)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, ConditionInfo, Filter, GetCount, SelectionFields, ref SelectionValues);
				}
						
			public int				Search(CConditionInfo ConditionInfo, string Filter, bool GetCount)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, ConditionInfo, Filter, GetCount);
				}
						
			public int				Search(CConditionInfo ConditionInfo, string Filter)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, ConditionInfo, Filter);
				}
						
			public int				Search(CConditionInfo ConditionInfo)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, ConditionInfo);
				}
						
			public int				Search(CConditionInfo ConditionInfo, CFieldInfo[] SelectionFields, ref object[] SelectionValues)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, ConditionInfo, SelectionFields, ref SelectionValues);
				}

			/// <summary>
			/// Instance duplicate check against the stored connection and the current transaction.
			/// </summary>
			public bool				Search(CConditionInfo ConditionInfo, int RowID)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, ConditionInfo, RowID);
				}
			

			/// <summary>
			/// Array-based instance overloads; the same parallel-array length rules as the static
			/// form apply.
			/// </summary>
			public int				Search(CFieldInfo[] Fields, CCompareOperator[] Operators, object[] Values, string Filter, bool GetCount, CFieldInfo[] SelectionFields, ref object[] SelectionValues, ref DbCommand Command, ref DbDataReader DataReader)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, Fields, Operators, Values, Filter, GetCount, SelectionFields, ref SelectionValues, ref Command, ref DataReader);
				}
						
			public int				Search(CFieldInfo[] Fields, CCompareOperator[] Operators, object[] Values, string Filter, bool GetCount, CFieldInfo[] SelectionFields, ref object[] SelectionValues, ref DbCommand Command)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, Fields, Operators, Values, Filter, GetCount, SelectionFields, ref SelectionValues, ref Command);
				}
						
			public int				Search(CFieldInfo[] Fields, CCompareOperator[] Operators, object[] Values, string Filter, bool GetCount, CFieldInfo[] SelectionFields, ref object[] SelectionValues)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, Fields, Operators, Values, Filter, GetCount, SelectionFields, ref SelectionValues);
				}
						
			public int				Search(CFieldInfo[] Fields, CCompareOperator[] Operators, object[] Values, string Filter, bool GetCount)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, Fields, Operators, Values, Filter, GetCount);
				}
						
			public int				Search(CFieldInfo[] Fields, CCompareOperator[] Operators, object[] Values, string Filter)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, Fields, Operators, Values, Filter);
				}
						
			public int				Search(CFieldInfo[] Fields, CCompareOperator[] Operators, object[] Values)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, Fields, Operators, Values);
				}
						
			public int				Search(CFieldInfo[] Fields, object[] Values)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, Fields, Values);
				}
						
			public int				Search(CFieldInfo[] Fields, object[] Values, CFieldInfo[] SelectionFields, ref object[] SelectionValues)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, Fields, Values, SelectionFields, ref SelectionValues);
				}

			/// <summary>
			/// Instance form of the array duplicate check.
			/// </summary>
			public bool				Search(CFieldInfo[] Fields, object[] Values, int RowID)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, Fields, Values, RowID);
				}


			/// <summary>
			/// Single-field instance overloads, each forwarding to the matching static single-field
			/// overload.
			/// </summary>
			public int				Search(CFieldInfo FieldInfo, CCompareOperator Operator, object Value, string Filter, bool GetCount, CFieldInfo[] SelectionFields, ref object[] SelectionValues, ref DbCommand Command, ref DbDataReader DataReader)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, FieldInfo, Operator, Value, Filter, GetCount, SelectionFields, ref SelectionValues, ref Command, ref DataReader);
				}
			
			public int				Search(CFieldInfo FieldInfo, CCompareOperator Operator, object Value, string Filter, bool GetCount, CFieldInfo[] SelectionFields, ref object[] SelectionValues, ref DbCommand Command)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, FieldInfo, Operator, Value, Filter, GetCount, SelectionFields, ref SelectionValues, ref Command);
				}
			
			public int				Search(CFieldInfo FieldInfo, CCompareOperator Operator, object Value, string Filter, bool GetCount, CFieldInfo[] SelectionFields, ref object[] SelectionValues)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, FieldInfo, Operator, Value, Filter, GetCount, SelectionFields, ref SelectionValues);
				}
			
			public int				Search(CFieldInfo FieldInfo, CCompareOperator Operator, object Value, string Filter, bool GetCount)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, FieldInfo, Operator, Value, Filter, GetCount);
				}

			public int				Search(CFieldInfo FieldInfo, CCompareOperator Operator, object Value, string Filter)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, FieldInfo, Operator, Value, Filter);
				}

			public int				Search(CFieldInfo FieldInfo, CCompareOperator Operator, object Value)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, FieldInfo, Operator, Value);
				}

			public int				Search(CFieldInfo FieldInfo, object Value)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, FieldInfo, Value);
				}

			public int				Search(CFieldInfo FieldInfo, object Value, CFieldInfo[] SelectionFields, ref object[] SelectionValues)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, FieldInfo, Value, SelectionFields, ref SelectionValues);
				}

			public bool				Search(CFieldInfo FieldInfo, object Value, int RowID)
				{
				return Search(Connection, GetTransaction(), SqlBuilder, FieldInfo, Value, RowID);
				}


			/// <summary>
			/// In-memory search: walks the items in enumeration order, turns each into a DataRow
			/// and tests it against the condition. It returns the index of the first match at or
			/// after Position, or -1. Indices count from the start even for items that are passed
			/// over, so Position 3 with a match at the fifth item returns 4. A negative Position
			/// behaves like 0.
			/// </summary>
			public static int		Search(IEnumerable View, CConditionInfo ConditionInfo, int Position)
				{
				int i = 0;

				foreach (object Item in View)
					{
					// Items before Position are counted but not tested, so the returned index
					// stays absolute rather than relative to Position.
					if (i >= Position && ConditionInfo.CompareRow(CDataHelper.GetDataRow(Item)))
						return i;

					i++;
					}
				
				// -1 means there was no match at or after Position, including when the enumeration
				// is empty or Position lies past its end.
				return -1;
				}
			
			/// <summary>
			/// Searches the table's DefaultView, so its current sort and row filter apply and the
			/// returned index is a position in that view, not in Table.Rows.
			/// </summary>
			public static int		Search(DataTable Table, CConditionInfo ConditionInfo, int Position)
				{
				return Search(Table.DefaultView, ConditionInfo, Position);
				}

			public static int		Search(IEnumerable View, CConditionInfo ConditionInfo)
				{
				return Search(View, ConditionInfo, 0);
				}
			
			public static int		Search(DataTable Table, CConditionInfo ConditionInfo)
				{
				return Search(Table.DefaultView, ConditionInfo);
				}
			

			/// <summary>
			/// Builds the same parallel-array condition as the database form and scans the view
			/// with it; a null Operators array means Equal for every field.
			/// </summary>
			public static int		Search(IEnumerable View, CFieldInfo[] Fields, CCompareOperator[] Operators, object[] Values, int Position)
				{
				CConditionInfo Criteria = new CConditionInfo();

				for (int i = 0; i < Fields.Length; i++)
					CConditionItemInfo.Create(Criteria, null, Fields[i], (Operators == null ? CCompareOperator.Equal : Operators[i]), Values[i]);
				
				return Search(View, Criteria, Position);
				}
			
			public static int		Search(DataTable Table, CFieldInfo[] Fields, CCompareOperator[] Operators, object[] Values, int Position)
				{
				return Search(Table.DefaultView, Fields, Operators, Values, Position);
				}
			
			public static int		Search(IEnumerable View, CFieldInfo[] Fields, CCompareOperator[] Operators, object[] Values)
				{
				return Search(View, Fields, Operators, Values, 0);
				}
			
			public static int		Search(DataTable Table, CFieldInfo[] Fields, CCompareOperator[] Operators, object[] Values)
				{
				return Search(Table.DefaultView, Fields, Operators, Values);
				}
			
			/// <summary>
			/// Equality-only form; a missing Position starts the scan at index 0 in the overloads
			/// below.
			/// </summary>
			public static int		Search(IEnumerable View, CFieldInfo[] Fields, object[] Values, int Position)
				{
				return Search(View, Fields, null, Values, Position);
				}

			public static int		Search(DataTable Table, CFieldInfo[] Fields, object[] Values, int Position)
				{
				return Search(Table.DefaultView, Fields, Values, Position);
				}

			public static int		Search(IEnumerable View, CFieldInfo[] Fields, object[] Values)
				{
				return Search(View, Fields, Values, 0);
				}

			public static int		Search(DataTable Table, CFieldInfo[] Fields, object[] Values)
				{
				return Search(Table.DefaultView, Fields, Values);
				}

			/// <summary>
			/// Lets callers name columns by string. Each name becomes a CFieldInfo built from the
			/// view table's column: ids numbered from 1 in array order, the column caption, its
			/// data type mapped through CProjectInfoHelper.ToDataType, and its MaxLength. A name
			/// the table lacks gives a null column, so reading Caption throws
			/// NullReferenceException.
			/// </summary>
			public static int		Search(DataView View, string[] Fields, CCompareOperator[] Operators, object[] Values, int Position)
				{
				CFieldInfo[] FieldInfos = new CFieldInfo[Fields.Length];

				for (int i = 0; i < Fields.Length; i++)
					{
					DataColumn Column = View.Table.Columns[Fields[i]];

					FieldInfos[i] = new CFieldInfo(i + 1, Fields[i], Column.Caption, CProjectInfoHelper.ToDataType(Column.DataType), Column.MaxLength);
					}
				
				return Search(View, FieldInfos, Operators, Values, Position);
				}
			
			public static int		Search(DataTable Table, string[] Fields, CCompareOperator[] Operators, object[] Values, int Position)
				{
				return Search(Table.DefaultView, Fields, Operators, Values, Position);
				}
			
			public static int		Search(DataView View, string[] Fields, CCompareOperator[] Operators, object[] Values)
				{
				return Search(View, Fields, Operators, Values, 0);
				}
			
			public static int		Search(DataTable Table, string[] Fields, CCompareOperator[] Operators, object[] Values)
				{
				return Search(Table.DefaultView, Fields, Operators, Values);
				}
			
			public static int		Search(DataView View, string[] Fields, object[] Values, int Position)
				{
				return Search(View, Fields, null, Values, Position);
				}

			public static int		Search(DataTable Table, string[] Fields, object[] Values, int Position)
				{
				return Search(Table.DefaultView, Fields, Values, Position);
				}

			public static int		Search(DataView View, string[] Fields, object[] Values)
				{
				return Search(View, Fields, Values, 0);
				}

			public static int		Search(DataTable Table, string[] Fields, object[] Values)
				{
				return Search(Table.DefaultView, Fields, Values);
				}


			/// <summary>
			/// Single-field overloads for a view or table. A DataView argument reaches the
			/// IEnumerable array overload, and a DataTable is first replaced by its DefaultView.
			/// </summary>
			public static int		Search(DataView View, CFieldInfo FieldInfo, CCompareOperator Operator, object Value, int Position)
				{
				return Search(View, new CFieldInfo[] { FieldInfo }, new CCompareOperator[] { Operator }, new object[] { Value }, Position);
				}
			
			public static int		Search(DataTable Table, CFieldInfo FieldInfo, CCompareOperator Operator, object Value, int Position)
				{
				return Search(Table.DefaultView, FieldInfo, Operator, Value, Position);
				}

			public static int		Search(DataView View, CFieldInfo FieldInfo, CCompareOperator Operator, object Value)
				{
				return Search(View, FieldInfo, Operator, Value, 0);
				}

			public static int		Search(DataTable Table, CFieldInfo FieldInfo, CCompareOperator Operator, object Value)
				{
				return Search(Table.DefaultView, FieldInfo, Operator, Value);
				}

			public static int		Search(DataView View, CFieldInfo FieldInfo, object Value, int Position)
				{
				return Search(View, new CFieldInfo[] { FieldInfo }, new object[] { Value }, Position);
				}

			public static int		Search(DataTable Table, CFieldInfo FieldInfo, object Value, int Position)
				{
				return Search(Table.DefaultView, FieldInfo, Value, Position);
				}

			public static int		Search(DataView View, CFieldInfo FieldInfo, object Value)
				{
				return Search(View, new CFieldInfo[] { FieldInfo }, new object[] { Value }, 0);
				}

			public static int		Search(DataTable Table, CFieldInfo FieldInfo, object Value)
				{
				return Search(Table.DefaultView, FieldInfo, Value);
				}


			/// <summary>
			/// Column-name overloads wrap the name into a one-element array and reach the
			/// string-array form, which looks the name up in the view's table.
			/// </summary>
			public static int		Search(DataView View, string FieldName, CCompareOperator Operator, object Value, int Position)
				{
				return Search(View, new string[] { FieldName }, new CCompareOperator[] { Operator }, new object[] { Value }, Position);
				}
			
			public static int		Search(DataTable Table, string FieldName, CCompareOperator Operator, object Value, int Position)
				{
				return Search(Table.DefaultView, FieldName, Operator, Value, Position);
				}

			public static int		Search(DataView View, string FieldName, CCompareOperator Operator, object Value)
				{
				return Search(View, FieldName, Operator, Value, 0);
				}

			public static int		Search(DataTable Table, string FieldName, CCompareOperator Operator, object Value)
				{
				return Search(Table.DefaultView, FieldName, Operator, Value);
				}

			public static int		Search(DataView View, string FieldName, object Value, int Position)
				{
				return Search(View, new string[] { FieldName }, new object[] { Value }, Position);
				}

			public static int		Search(DataTable Table, string FieldName, object Value, int Position)
				{
				return Search(Table.DefaultView, FieldName, Value, Position);
				}

			public static int		Search(DataView View, string FieldName, object Value)
				{
				return Search(View, FieldName, Value, 0);
				}

			public static int		Search(DataTable Table, string FieldName, object Value)
				{
				return Search(Table.DefaultView, FieldName, Value);
				}


			/// <summary>
			/// Runs an aggregate query built as plain text. The function template comes from
			/// CSqlCommand.AggregateFunctions indexed by the enum value minus one, so the enum's
			/// values are taken as starting at 1. FieldName, ObjectName and Filter are inserted as
			/// given. It returns the first column of the first row, or null when no row is read; a
			/// SQL MIN or MAX over no rows comes back as DBNull.Value, not null.
			/// </summary>
			public static object	GetAggregateValue(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CAggregateFunction Function, string ObjectName, string FieldName, string Filter)
				{
				object MaxValue = null;
				string Query = "SELECT " + string.Format(CSqlCommand.AggregateFunctions[(int) Function - 1], FieldName) + " AS _VALUE_ FROM " + ObjectName;
				
				// Filter is used as the whole body of the WHERE clause; an empty or null Filter
				// leaves the query unfiltered.
				if (!string.IsNullOrEmpty(Filter))
					Query += " WHERE " + Filter;

				using (DbCommand Command = CDbProviderFactory.CreateCommand(Query, Connection, Transaction))
					{
					// Same open-only-if-closed handling as the core search, so a connection the
					// caller left open stays open.
					bool WasOpen = Connection.State == ConnectionState.Open;
					if (!WasOpen)
						Connection.Open();

					try {
						using (DbDataReader DataReader = Command.ExecuteReader())
							{
							// The value is read by ordinal 0 rather than by the _VALUE_ alias.
							if (DataReader.Read())
								MaxValue = DataReader[0];
							}
						}
					finally {
						if (!WasOpen)
							Connection.Close();
						}
					}
				
				return MaxValue;
				}
			
			/// <summary>
			/// Overloads without a filter pass an empty one, which adds no WHERE clause.
			/// </summary>
			public static object	GetAggregateValue(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, CAggregateFunction Function, string ObjectName, string FieldName)
				{
				return GetAggregateValue(Connection, Transaction, SqlBuilder, Function, ObjectName, FieldName, "");
				}
			
			public static object	GetAggregateValue(DbConnection Connection, CSqlBuilder SqlBuilder, CAggregateFunction Function, string ObjectName, string FieldName)
				{
				return GetAggregateValue(Connection, null, SqlBuilder, Function, ObjectName, FieldName);
				}
			
			/// <summary>
			/// The null binds to the SqlBuilder parameter of the five-argument overload, which in
			/// turn passes a null transaction, so this form runs with neither.
			/// </summary>
			public static object	GetAggregateValue(DbConnection Connection, CAggregateFunction Function, string ObjectName, string FieldName)
				{
				return GetAggregateValue(Connection, null, Function, ObjectName, FieldName);
				}

			/// <summary>
			/// Instance forms use the stored connection and builder and the transaction current at
			/// the call.
			/// </summary>
			public object			GetAggregateValue(CAggregateFunction Function, string ObjectName, string FieldName, string Filter)
				{
				return GetAggregateValue(Connection, GetTransaction(), SqlBuilder, Function, ObjectName, FieldName, Filter);
				}
			
			public object			GetAggregateValue(CAggregateFunction Function, string ObjectName, string FieldName)
				{
				return GetAggregateValue(Connection, GetTransaction(), SqlBuilder, Function, ObjectName, FieldName);
				}


			/// <summary>
			/// Max and Min wrappers fix the function and otherwise behave exactly like
			/// GetAggregateValue.
			/// </summary>
			public static object	GetMaxValue(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, string ObjectName, string FieldName, string Filter)
				{
				return GetAggregateValue(Connection, Transaction, SqlBuilder, CAggregateFunction.Max, ObjectName, FieldName, Filter);
				}
			
			public static object	GetMaxValue(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, string ObjectName, string FieldName)
				{
				return GetMaxValue(Connection, Transaction, SqlBuilder, ObjectName, FieldName, "");
				}
			
			public static object	GetMaxValue(DbConnection Connection, CSqlBuilder SqlBuilder, string ObjectName, string FieldName)
				{
				return GetMaxValue(Connection, null, SqlBuilder, ObjectName, FieldName);
				}
			
			/// <summary>
			/// As in the aggregate form, the null binds to the SqlBuilder parameter and the next
			/// overload adds a null transaction.
			/// </summary>
			public static object	GetMaxValue(DbConnection Connection, string ObjectName, string FieldName)
				{
				return GetMaxValue(Connection, null, ObjectName, FieldName);
				}

			public object			GetMaxValue(string ObjectName, string FieldName, string Filter)
				{
				return GetMaxValue(Connection, GetTransaction(), SqlBuilder, ObjectName, FieldName, Filter);
				}
			
			public object			GetMaxValue(string ObjectName, string FieldName)
				{
				return GetMaxValue(Connection, GetTransaction(), SqlBuilder, ObjectName, FieldName);
				}


			/// <summary>
			/// Min counterpart of the Max wrappers above, with the same defaults.
			/// </summary>
			public static object	GetMinValue(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, string ObjectName, string FieldName, string Filter)
				{
				return GetAggregateValue(Connection, Transaction, SqlBuilder, CAggregateFunction.Min, ObjectName, FieldName, Filter);
				}
			
			public static object	GetMinValue(DbConnection Connection, DbTransaction Transaction, CSqlBuilder SqlBuilder, string ObjectName, string FieldName)
				{
				return GetMinValue(Connection, Transaction, SqlBuilder, ObjectName, FieldName, "");
				}
			
			public static object	GetMinValue(DbConnection Connection, CSqlBuilder SqlBuilder, string ObjectName, string FieldName)
				{
				return GetMinValue(Connection, null, SqlBuilder, ObjectName, FieldName);
				}
			
			public static object	GetMinValue(DbConnection Connection, string ObjectName, string FieldName)
				{
				return GetMinValue(Connection, null, ObjectName, FieldName);
				}

			public object			GetMinValue(string ObjectName, string FieldName, string Filter)
				{
				return GetMinValue(Connection, GetTransaction(), SqlBuilder, ObjectName, FieldName, Filter);
				}
			
			public object			GetMinValue(string ObjectName, string FieldName)
				{
				return GetMinValue(Connection, GetTransaction(), SqlBuilder, ObjectName, FieldName);
				}


			/// <summary>
			/// In-memory Max or Min over one column of a view, skipping the rows in ExcludeRows;
			/// any other function returns null. A non-empty RowFilter replaces the view's filter
			/// for the scan, and the old filter is set back afterwards. When no row survives, the
			/// result is the type's empty value rather than null. Example: Max over 5, 9 and 3 with
			/// the 9 row excluded gives 5.
			/// </summary>
			public static object	GetAggregateValue(CAggregateFunction Function, DataView View, string FieldName, string RowFilter, DataRow[] ExcludeRows)
				{
				if (Function != CAggregateFunction.Max && Function != CAggregateFunction.Min)
					return null;

				// Saved so the caller's filter can be restored. For the DataTable overloads this
				// is the table's DefaultView, so the temporary filter is visible to its other
				// users while the scan runs.
				string OldFilter = View.RowFilter;

				// An empty RowFilter leaves the view's current filter in force for the scan.
				if (!string.IsNullOrEmpty(RowFilter))
					View.RowFilter = RowFilter;

				// Both the type and the ordinal come from the underlying table. A FieldName the
				// table lacks makes the column lookup return null, and this line then throws
				// NullReferenceException.
				Type Type = View.Table.Columns[FieldName].DataType;
				// Start value, returned unchanged when no row is left after filtering and
				// exclusion.
				object Value = CUtils.GetEmptyValue(Type);

				int FieldIndex = View.Table.Columns[FieldName].Ordinal;
				bool Seeded = false;

				// View.Count reflects the filter set above, so the loop runs over the filtered
				// rows only.
				for (int i = 0; i < View.Count; i++)
					{
					// We have to check each row because a row can be excluded...
					bool Skip = false;
					if (ExcludeRows != null)
						{
						for (int j = 0; j < ExcludeRows.Length; j++)
							{
							// Rows are matched by reference, so only those same DataRow objects
							// are skipped, not other rows holding equal values. The scan does one
							// comparison per pair of view row and excluded row.
							if (ExcludeRows[j] == View[i].Row)
								{
								Skip = true;
								break;
								}
							}
						}

					if (Skip)
						continue;

					// The first view row that is not excluded is taken unconditionally to seed the
					// result. Later rows are compared against it.
					if (!Seeded
							|| Function == CAggregateFunction.Max && CConditionInfo.CompareValues(CCompareOperator.Great, Type, View[i][FieldIndex], Value)
							|| Function == CAggregateFunction.Min && CConditionInfo.CompareValues(CCompareOperator.Less, Type, View[i][FieldIndex], Value))
						Value = View[i][FieldName];
					// Set after every row that is not skipped; only its change from false to true
					// matters for the seeding test.
					Seeded = true;
					}
				
				// Restored under the same test used when it was set, so an empty RowFilter never
				// touches the view's filter.
				if (!string.IsNullOrEmpty(RowFilter))
					View.RowFilter = OldFilter;

				return Value;
				}

			/// <summary>
			/// DataTable forms scan the table's DefaultView, including its current filter when
			/// RowFilter is empty.
			/// </summary>
			public static object	GetAggregateValue(CAggregateFunction Function, DataTable Table, string FieldName, string RowFilter, DataRow[] ExcludeRows)
				{
				return GetAggregateValue(Function, Table.DefaultView, FieldName, RowFilter, ExcludeRows);
				}

			public static object	GetAggregateValue(CAggregateFunction Function, DataView View, string FieldName, string RowFilter)
				{
				return GetAggregateValue(Function, View, FieldName, RowFilter, null);
				}

			public static object	GetAggregateValue(CAggregateFunction Function, DataTable Table, string FieldName, string RowFilter)
				{
				return GetAggregateValue(Function, Table.DefaultView, FieldName, RowFilter);
				}

			public static object	GetAggregateValue(CAggregateFunction Function, DataView View, string FieldName)
				{
				return GetAggregateValue(Function, View, FieldName, "");
				}

			public static object	GetAggregateValue(CAggregateFunction Function, DataTable Table, string FieldName)
				{
				return GetAggregateValue(Function, Table.DefaultView, FieldName);
				}


			/// <summary>
			/// Max wrappers over a view or table; missing arguments default to an empty RowFilter
			/// and no excluded rows.
			/// </summary>
			public static object	GetMaxValue(DataView View, string FieldName, string RowFilter, DataRow[] ExcludeRows)
				{
				return GetAggregateValue(CAggregateFunction.Max, View, FieldName, RowFilter, ExcludeRows);
				}
			
			public static object	GetMaxValue(DataTable Table, string FieldName, string RowFilter, DataRow[] ExcludeRows)
				{
				return GetMaxValue(Table.DefaultView, FieldName, RowFilter, ExcludeRows);
				}
			
			public static object	GetMaxValue(DataView View, string FieldName, string RowFilter)
				{
				return GetMaxValue(View, FieldName, RowFilter, null);
				}
			
			public static object	GetMaxValue(DataTable Table, string FieldName, string RowFilter)
				{
				return GetMaxValue(Table.DefaultView, FieldName, RowFilter);
				}

			public static object	GetMaxValue(DataView View, string FieldName)
				{
				return GetMaxValue(View, FieldName, "");
				}

			public static object	GetMaxValue(DataTable Table, string FieldName)
				{
				return GetMaxValue(Table.DefaultView, FieldName);
				}


			/// <summary>
			/// Min wrappers with the same defaults as the Max ones.
			/// </summary>
			public static object	GetMinValue(DataView View, string FieldName, string RowFilter, DataRow[] ExcludeRows)
				{
				return GetAggregateValue(CAggregateFunction.Min, View, FieldName, RowFilter, ExcludeRows);
				}
			
			public static object	GetMinValue(DataTable Table, string FieldName, string RowFilter, DataRow[] ExcludeRows)
				{
				return GetMinValue(Table.DefaultView, FieldName, RowFilter, ExcludeRows);
				}
			
			public static object	GetMinValue(DataView View, string FieldName, string RowFilter)
				{
				return GetMinValue(View, FieldName, RowFilter, null);
				}
			
			public static object	GetMinValue(DataTable Table, string FieldName, string RowFilter)
				{
				return GetMinValue(Table.DefaultView, FieldName, RowFilter);
				}

			public static object	GetMinValue(DataView View, string FieldName)
				{
				return GetMinValue(View, FieldName, "");
				}

			public static object	GetMinValue(DataTable Table, string FieldName)
				{
				return GetMinValue(Table.DefaultView, FieldName);
				}


			/// <summary>
			/// Selects matching rows with DataTable.Select, using the condition turned into a row
			/// filter expression by CSqlBuilder.GetRowFilter, with no sort order and only rows in
			/// the given state. The result does not depend on the DefaultView's sort or filter,
			/// unlike the index-returning searches.
			/// </summary>
			public static DataRow[]	SelectRows(DataTable Table, CConditionInfo ConditionInfo, DataViewRowState RowState)
				{
				return Table.Select(CSqlBuilder.GetRowFilter(ConditionInfo), "", RowState);
				}

			/// <summary>
			/// Defaults to CurrentRows, which covers unchanged, added and modified rows in their
			/// current values and leaves out deleted ones.
			/// </summary>
			public static DataRow[]	SelectRows(DataTable Table, CConditionInfo ConditionInfo)
				{
				return SelectRows(Table, ConditionInfo, DataViewRowState.CurrentRows);
				}

	}
}
