/*
 * Loads query results into a DataTable through an ADO.NET data adapter and, when asked, prepares a
 * command builder so the same adapter can later write changes back. Every instance and static
 * FillTable overload ends up in the eleven-parameter static overload, filling in an empty command
 * text, false permission flags or throwaway locals for whatever the caller leaves out. Instance
 * overloads supply the Connection and SqlBuilder fields and a transaction from the
 * OnGetTransaction callback; the static overloads that take no transaction pass null for both
 * transaction and SQL builder. The core reuses or creates the adapter, table and builder, chooses
 * the select SQL, fills the table, wraps failures in CProjectException, and sets up table
 * properties only for tables it created.
 */
using System;
using System.Data;
using System.Data.Common;

using Framework.Utils;
using Framework.Data.Sql;
using Framework.Data;
using Framework.Project.Info;

namespace Framework.Project.Data
{
    public class CTableBuilder
    {
        #region Members

        /// <summary>
        /// Public and mutable; each instance FillTable call reads these fields at call time, so
        /// changing them affects later fills.
        /// </summary>
        public DbConnection Connection = null;
        public CSqlBuilder SqlBuilder = null;
        /// <summary>
        /// Consulted by GetTransaction on every instance fill; when null, fills run without a
        /// transaction.
        /// </summary>
        public CGetTransactionEventHandler OnGetTransaction = null;
        #endregion Members

        #region Constructors
        public CTableBuilder(DbConnection Connection, CSqlBuilder SqlBuilder, CGetTransactionEventHandler OnGetTransaction)
        {
            this.Connection = Connection;
            this.SqlBuilder = SqlBuilder;
            this.OnGetTransaction = OnGetTransaction;
        }

        public CTableBuilder(DbConnection Connection, CSqlBuilder SqlBuilder) : this(Connection, SqlBuilder, null)
        {
        }

        /// <summary>
        /// Leaves SqlBuilder null, so the core falls back to "SELECT * FROM" plus the bare object
        /// name and to bracket quote characters.
        /// </summary>
        public CTableBuilder(DbConnection Connection) : this(Connection, null)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Called afresh for each fill, so the callback decides which transaction applies at that
        /// moment; with no callback the result is null.
        /// </summary>
        public DbTransaction GetTransaction()
        {
            if (OnGetTransaction != null)
                return OnGetTransaction();

            else return null;
        }

        #region FillTable
        /// <summary>
        /// The adapter and builder locals are thrown away after the call, and with all flags false
        /// no command builder is made; a non-null Table is cleared and refilled in place.
        /// </summary>
        public DataTable FillTable(ref DataTable Table, string CommandText)
        {
            DbDataAdapter _DataAdapter = null;
            DbCommandBuilder _CommandBuilder = null;

            return CTableBuilder.FillTable(
                this.Connection, 
                this.GetTransaction(), 
                this.SqlBuilder,
                ref _DataAdapter, 
                ref _CommandBuilder, 
                ref Table, 
                null, 
                CommandText, 
                false, 
                false, 
                false
            );
        }

        public DataTable FillTable(ref DataTable Table, CDataObjectInfo ObjectInfo, string CommandText)
        {
            DbDataAdapter _DataAdapter = null;
            DbCommandBuilder _CommandBuilder = null;

            return CTableBuilder.FillTable(
                this.Connection, 
                this.GetTransaction(), 
                this.SqlBuilder, 
                ref _DataAdapter, 
                ref _CommandBuilder, 
                ref Table, 
                ObjectInfo, 
                CommandText, 
                false, 
                false, 
                false
            );
        }

        /// <summary>
        /// Passing "" makes the core generate the select SQL from ObjectInfo instead of using
        /// command text.
        /// </summary>
        public DataTable FillTable(ref DataTable Table, CDataObjectInfo ObjectInfo)
        {
            return FillTable(ref Table, ObjectInfo, "");
        }

        /// <summary>
        /// If DataAdapter is null, the core creates one and assigns it back through ref, so the
        /// caller can reuse it for later fills.
        /// </summary>
        public DataTable FillTable(ref DbDataAdapter DataAdapter, ref DataTable Table, CDataObjectInfo ObjectInfo, string CommandText)
        {
            DbCommandBuilder _CommandBuilder = null;

            return CTableBuilder.FillTable(
                this.Connection, 
                this.GetTransaction(), 
                this.SqlBuilder,
                ref DataAdapter, 
                ref _CommandBuilder, 
                ref Table, 
                ObjectInfo, 
                CommandText, 
                false, 
                false, 
                false
            );
        }

        /// <summary>
        /// The only instance overload passing true flags, so a null CommandBuilder is created and
        /// handed back through ref for later updates.
        /// </summary>
        public DataTable FillTable(
            ref DbDataAdapter DataAdapter, 
            ref DbCommandBuilder CommandBuilder, 
            ref DataTable Table, 
            CDataObjectInfo ObjectInfo, 
            string CommandText
        )
        {
            return CTableBuilder.FillTable(
                this.Connection, 
                this.GetTransaction(), 
                this.SqlBuilder,
                ref DataAdapter, 
                ref CommandBuilder, 
                ref Table, 
                ObjectInfo, 
                CommandText, 
                true, 
                true, 
                true
            );
        }

        /// <summary>
        /// Runs with no transaction and no SqlBuilder, so SQL and quoting use the bracket defaults.
        /// </summary>
        public static DataTable FillTable(
            DbConnection Connection,
            ref DataTable Table, 
            CDataObjectInfo ObjectInfo, 
            string CommandText
        )
        {
            DbDataAdapter _DataAdapter = null;
            DbCommandBuilder _CommandBuilder = null;

            return FillTable(
                Connection, 
                null, 
                null, 
                ref _DataAdapter, 
                ref _CommandBuilder, 
                ref Table, 
                ObjectInfo, 
                CommandText, 
                false, 
                false, 
                false
            );
        }

        public static DataTable FillTable(
             DbConnection Connection,
            ref DataTable Table, 
            CDataObjectInfo ObjectInfo
        )
        {
            return FillTable(Connection, ref Table, ObjectInfo, "");
        }

        public static DataTable FillTable(
            DbConnection Connection,
            ref DbDataAdapter DataAdapter, 
            ref DataTable Table, 
            CDataObjectInfo ObjectInfo, 
            string CommandText
        )
        {
            DbCommandBuilder _CommandBuilder = null;

            return CTableBuilder.FillTable(
                Connection, 
                null, 
                null,
                ref DataAdapter, 
                ref _CommandBuilder, 
                ref Table, 
                ObjectInfo, 
                CommandText, 
                false, 
                false, 
                false
            );
        }

        public static DataTable FillTable(
            DbConnection Connection,
            ref DbDataAdapter DataAdapter, 
            ref DataTable Table, 
            CDataObjectInfo ObjectInfo
        )
        {
            return FillTable(Connection, ref DataAdapter, ref Table, ObjectInfo, "");
        }

        /// <summary>
        /// Static counterpart of the instance overload that returns a command builder.
        /// </summary>
        public static DataTable FillTable(
            DbConnection Connection,
            ref DbDataAdapter DataAdapter, 
            ref DbCommandBuilder CommandBuilder,
            ref DataTable Table, 
            CDataObjectInfo ObjectInfo, 
            string CommandText
        )
        {
            return CTableBuilder.FillTable(
                Connection, 
                null, 
                null,
                ref DataAdapter, 
                ref CommandBuilder, 
                ref Table, 
                ObjectInfo, 
                CommandText, 
                true, 
                true, 
                true
            );
        }

        public static DataTable FillTable(
            DbConnection Connection,
            ref DbDataAdapter DataAdapter, 
            ref DbCommandBuilder CommandBuilder, 
            ref DataTable Table,
            CDataObjectInfo ObjectInfo
        )
        {
            return FillTable(Connection, ref DataAdapter, ref CommandBuilder, ref Table, ObjectInfo, "");
        }

        /// <summary>
        /// Lets the caller pick the flags, still without a transaction or SqlBuilder.
        /// </summary>
        public static DataTable FillTable(
            DbConnection Connection,
            ref DbDataAdapter DataAdapter, 
            ref DbCommandBuilder CommandBuilder, 
            ref DataTable Table, 
            CDataObjectInfo ObjectInfo,
            string CommandText, 
            bool CanInsert, 
            bool CanEdit, 
            bool CanDelete
            
        )
        {
            return FillTable(Connection, null, null, ref DataAdapter, ref CommandBuilder, ref Table,
                ObjectInfo, CommandText, CanInsert, CanEdit, CanDelete);
        }

        public static DataTable FillTable(
            DbConnection Connection,
            DbTransaction Transaction,
            CSqlBuilder SqlBuilder, 
            ref DbDataAdapter DataAdapter, 
            ref DbCommandBuilder CommandBuilder, 
            ref DataTable Table, 
            CDataObjectInfo ObjectInfo, 
            string CommandText,
            bool CanInsert,
            bool CanEdit, 
            bool CanDelete
        )
        {
            // A new adapter starts with empty command text and gets the RowUpdated handler; a
            // caller-supplied adapter is used as it is, apart from its select text and
            // transaction.
            if (DataAdapter == null)
            {
                DataAdapter = CDbProviderFactory.CreateDataAdapter("", Connection, Transaction);
                CDbProviderFactory.SetRowUpdatedEvent(DataAdapter, CDataHelper.OnRowUpdated);
            }
            
            // Non-empty CommandText always wins. For example, ObjectInfo named Orders with
            // CommandText "" and no SqlBuilder gives "SELECT * FROM Orders", unquoted.
            if (ObjectInfo != null && string.IsNullOrEmpty(CommandText))
                if (SqlBuilder != null) 
                    DataAdapter.SelectCommand.CommandText = SqlBuilder.GetSimpleSelectSql(ObjectInfo);
                else DataAdapter.SelectCommand.CommandText = 
                        "SELECT * FROM " + ObjectInfo.Name;
            else
                DataAdapter.SelectCommand.CommandText = CommandText;

            // Set on every call so a reused adapter follows the current transaction; null clears
            // any earlier one.
            DataAdapter.SelectCommand.Transaction = Transaction;

            // Recorded before Table is replaced, so the setup after the fill runs only for tables
            // made here. An existing table has its rows cleared so the fill replaces its data
            // rather than appending, while its columns stay.
            bool _New = (Table == null);
            if (_New)
            {
                Table = new DataTable();

                if (ObjectInfo != null)
                    Table.TableName = ObjectInfo.Name;
            }

            else if (Table.Rows.Count > 0)
                Table.Rows.Clear();

            // A builder is made only when some flag is true and the caller passed none; an
            // existing builder keeps its own quote and conflict settings.
            if ((CanInsert || CanEdit || CanDelete) && CommandBuilder == null)
            {
                CommandBuilder = CDbProviderFactory.CreateCommandBuilder(DataAdapter);
                // With OverwriteChanges, generated UPDATE and DELETE statements match rows by
                // primary key only, not by original values, so the last write wins.
                CommandBuilder.ConflictOption = ConflictOption.OverwriteChanges;
                if (SqlBuilder != null)
                {
                    // The builder wraps table and column names in these characters when it
                    // generates commands, so they must suit the database type.
                    CommandBuilder.QuotePrefix = CSqlCommand.GetQuotePrefix(SqlBuilder.DatabaseType);
                    CommandBuilder.QuoteSuffix = CSqlCommand.GetQuoteSuffix(SqlBuilder.DatabaseType);
                }
                else
                {
                    // Same bracket fallback that GetQuotedName uses when there is no SqlBuilder.
                    CommandBuilder.QuotePrefix = "[";
                    CommandBuilder.QuoteSuffix = "]";
                }
            }

            if (ObjectInfo != null && !string.IsNullOrEmpty(CommandText))
                DataAdapter.SelectCommand.CommandText = CommandText;

            try
            {
                // For a new, empty table Fill also creates the columns from the result schema; for
                // an existing table the rows must fit its columns and constraints.
                DataAdapter.Fill(Table);
            }
            catch (Exception E)
            {
                // Keeps the full exception text and the SQL that failed, to help diagnose the
                // error.
                string _Message =
                    E.ToString() + Environment.NewLine +
                    "Exception SQL = " + Environment.NewLine +
                    DataAdapter.SelectCommand.CommandText + Environment.NewLine
                    ;

                // ConstraintException comes from loaded rows breaking constraints already on the
                // table. A fixed Turkish explanation, naming text length and foreign keys as
                // likely causes, is placed before the details.
                if (E is ConstraintException)
                    _Message = "Zorlama (Constraint) hatası meydana geldi. " +
                        "Bunun sebebi 'Text' alanın uzunluğunun yeterli gelmemesi, yüklenen " +
                        "kayıtın üst tablodaki bağlantılı kayıtının bulunamaması (ForeignKey) vb. " +
                        "olabilir. Daha detaylı bilgiyi aşağıda bulabilirsiniz." + Environment.NewLine +
                        Environment.NewLine + _Message;

                // The original exception stays available as the inner exception.
                throw new CProjectException(_Message, E);
            }

            // Skipped for caller-supplied tables so their existing setup is not overwritten;
            // object metadata is applied when ObjectInfo is given, otherwise default values.
            if (_New)
            {
                if (ObjectInfo != null)
                    CProjectDataHelper.SetTableProperties(ObjectInfo, Table);
                else CDataHelper.SetDefaultValues(Table);
            }

            return Table;
        }

        /// <summary>
        /// Delegates quoting to SqlBuilder when present; otherwise, for example, "Order Details"
        /// becomes "[Order Details]".
        /// </summary>
        public static string GetQuotedName(string Name, CSqlBuilder SqlBuilder)
        {
            if (SqlBuilder != null)
                return SqlBuilder.GetQuotedName(Name);

            else return "[" + Name + "]";
        }


        #endregion FillTable

        #endregion Methods
    }
}
