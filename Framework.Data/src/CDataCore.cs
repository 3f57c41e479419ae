/*
 * Builds ADO.NET provider objects without naming a provider at the call site. A factory is picked
 * either from an enum value, mapped through ToProviderType to an index in DbProviderFactoryNames,
 * or from the runtime type of an existing connection or adapter. Commands and adapters are then
 * made from the connection's factory and given the shared DefaultCommandTimeout and
 * DefaultUpdateBatchSize. Row update events are attached per concrete adapter type, with
 * reflection used for other providers. The two static defaults are mutable shared state read at
 * creation time.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;

using Framework.Utils;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;

namespace Framework.Data
{
    #region..Framework base..
    public static class CDbProviderFactory
    {
        /// <summary>
        /// Invariant names passed to DbProviderFactories.GetFactory. A name is chosen by casting a
        /// CDataProviderType to int, so the order here must match that enum's values.
        /// DbProviderFactories.GetFactory throws if the chosen name has no registered factory.
        /// </summary>
        public static string[] DbProviderFactoryNames =
            new string[]
            {
                "System.Data.SqlClient",
                "System.Data.OracleClient",
                "System.Data.OleDb",
                "System.Data.Odbc",
                "System.Data.SqlCeClient",
                "MySql.Data.MySqlClient",
            };

        /// <summary>
        /// Resolves the enum to a provider type, then to a name by index. For example, OleDb
        /// becomes CDataProviderType.OleDb, and the name at that index is looked up.
        /// </summary>
        public static DbProviderFactory GetFactory(CDbProviderFactoryType FactoryType)
        { return System.Data.Common.DbProviderFactories.GetFactory(DbProviderFactoryNames[(int)ToProviderType(FactoryType)]); }

        private static CDataProviderType ToProviderType(CDbProviderFactoryType FactoryType)
        {
            // SqlClient and any unlisted value fall through to Sql. The enum has no MySql member,
            // so MySql is reached only through GetFactory(Type).
            switch (FactoryType)
            {
                case CDbProviderFactoryType.SqlClientCE: return CDataProviderType.SqlCe;
                case CDbProviderFactoryType.OracleClient: return CDataProviderType.Oracle;
                case CDbProviderFactoryType.OleDb: return CDataProviderType.OleDb;
                case CDbProviderFactoryType.Odbc: return CDataProviderType.Odbc;
                default: return CDataProviderType.Sql;
            }
        }

        /// <summary>
        /// SqlClient, OleDb, Odbc and MySql connection, adapter, builder, command, reader and
        /// parameter types are recognised; any other type gives null.
        /// </summary>
        public static DbProviderFactory GetFactory(Type Type)
        {
            // Types are compared exactly, so a subclass of a listed type declared outside the
            // MySql namespace gives null.
            if (Type == typeof(SqlConnection) ||
                Type == typeof(SqlDataAdapter) ||
                Type == typeof(SqlCommandBuilder) ||
                Type == typeof(SqlCommand) ||
                Type == typeof(SqlDataReader) ||
                Type == typeof(SqlParameter))
                return GetFactory(CDbProviderFactoryType.SqlClient);

            else
                if (Type == typeof(OleDbConnection) ||
                    Type == typeof(OleDbDataAdapter) ||
                    Type == typeof(OleDbCommandBuilder) ||
                    Type == typeof(OleDbCommand) ||
                    Type == typeof(OleDbDataReader) ||
                    Type == typeof(OleDbParameter))
                    return GetFactory(CDbProviderFactoryType.OleDb);

                else
                    if (Type == typeof(OdbcConnection) ||
                        Type == typeof(OdbcDataAdapter) ||
                        Type == typeof(OdbcCommandBuilder) ||
                        Type == typeof(OdbcCommand) ||
                        Type == typeof(OdbcDataReader) ||
                        Type == typeof(OdbcParameter))
                        return GetFactory(CDbProviderFactoryType.Odbc);

                    else if (Type.Namespace == "MySql.Data.MySqlClient")
                        return System.Data.Common.DbProviderFactories.GetFactory(DbProviderFactoryNames[(int)CDataProviderType.Mysql]);

                    else return null;
        }

        /// <summary>
        /// Dispatches on the runtime type, so a connection held as DbConnection still finds its
        /// provider. DataObject must not be null, since GetType is called on it.
        /// </summary>
        public static DbProviderFactory GetFactory(object DataObject)
        { return GetFactory(DataObject.GetType()); }

        /// <summary>
        /// The factory comes from the connection's type, so Connection must be a recognised
        /// provider type; otherwise Factory is null and the next line throws. Only SelectCommand is
        /// set, and insert, update and delete commands are left to CreateCommandBuilder or the
        /// caller.
        /// </summary>
        public static DbDataAdapter CreateDataAdapter(string CommandText, DbConnection Connection, DbTransaction Transaction)
        {
            DbProviderFactory Factory = GetFactory((object)Connection);
            DbDataAdapter Adapter = Factory.CreateDataAdapter();
            Adapter.SelectCommand = CreateCommand(Factory, CommandText, Connection, Transaction);
            Adapter.UpdateBatchSize = DefaultUpdateBatchSize;
            return Adapter;
        }

        /// <summary>
        /// Passes a null transaction, so the select command runs outside any transaction unless one
        /// is set later.
        /// </summary>
        public static DbDataAdapter CreateDataAdapter(string CommandText, DbConnection Connection)
        { return CreateDataAdapter(CommandText, Connection, null); }

        /// <summary>
        /// The builder's factory is found from the adapter's type. Setting DataAdapter lets the
        /// builder generate insert, update and delete commands from the adapter's SelectCommand.
        /// </summary>
        public static DbCommandBuilder CreateCommandBuilder(DbDataAdapter DataAdapter)
        {
            DbCommandBuilder CmdBuilder = GetFactory((object)DataAdapter).CreateCommandBuilder();
            CmdBuilder.DataAdapter = DataAdapter;
            return CmdBuilder;
        }

        /// <summary>
        /// The caller supplies the factory, so this overload does no type lookup. Connection and
        /// Transaction may be null here and set before execution.
        /// </summary>
        public static DbCommand CreateCommand(DbProviderFactory Factory, string CommandText, DbConnection Connection, DbTransaction Transaction)
        {
            DbCommand Command = Factory.CreateCommand();
            Command.CommandText = CommandText;
            Command.Connection = Connection;
            Command.Transaction = Transaction;
            // A timeout of zero or below leaves the provider's own default in place. With 120,
            // each command may run up to two minutes before timing out.
            if (DefaultCommandTimeout > 0)
                Command.CommandTimeout = DefaultCommandTimeout;
            return Command;
        }

        public static DbCommand CreateCommand(string CommandText, DbConnection Connection, DbTransaction Transaction)
        { return CreateCommand(GetFactory((object)Connection), CommandText, Connection, Transaction); }

        public static DbCommand CreateCommand(string CommandText, DbConnection Connection)
        { return CreateCommand(CommandText, Connection, null); }

        /// <summary>
        /// A batch size of 1 makes Update send each changed row in its own round trip. Both
        /// defaults are read at creation, so a change affects only adapters and commands made
        /// afterwards.
        /// </summary>
        public static int DefaultUpdateBatchSize = 1;
        /// <summary>
        /// Counted in seconds, as DbCommand.CommandTimeout counts it.
        /// </summary>
        public static int DefaultCommandTimeout = 120;

        /// <summary>
        /// RowUpdated is declared on each concrete adapter rather than on DbDataAdapter, hence the
        /// per-type casts; adapters of any other type get the handler through AddAdapterEvent.
        /// </summary>
        public static void SetRowUpdatedEvent(
            DbDataAdapter DataAdapter,
            RowUpdatedEventHandler RowUpdatedEvent)
        {
            // Each branch converts the shared handler's Invoke into the provider's own handler
            // type. The provider event accepts it because that provider's event args derive from
            // RowUpdatedEventArgs.
            if (DataAdapter is System.Data.Odbc.OdbcDataAdapter)
                (DataAdapter as System.Data.Odbc.OdbcDataAdapter).RowUpdated += RowUpdatedEvent.Invoke;
            else
                if (DataAdapter is System.Data.OleDb.OleDbDataAdapter)
                    (DataAdapter as System.Data.OleDb.OleDbDataAdapter).RowUpdated += RowUpdatedEvent.Invoke;
                else
                    if (DataAdapter is System.Data.SqlClient.SqlDataAdapter)
                        (DataAdapter as System.Data.SqlClient.SqlDataAdapter).RowUpdated += RowUpdatedEvent.Invoke;
                    else
                        AddAdapterEvent(DataAdapter, "RowUpdated", RowUpdatedEvent);
        }

        /// <summary>
        /// Mirrors SetRowUpdatedEvent for the RowUpdating event, which fires before each row's
        /// command runs rather than after.
        /// </summary>
        public static void SetRowUpdatingEvent(
            DbDataAdapter DataAdapter,
            RowUpdatingEventHandler RowUpdatingEvent)
        {
            if (DataAdapter is System.Data.Odbc.OdbcDataAdapter)
                (DataAdapter as System.Data.Odbc.OdbcDataAdapter).RowUpdating += RowUpdatingEvent.Invoke;
            else
                if (DataAdapter is System.Data.OleDb.OleDbDataAdapter)
                    (DataAdapter as System.Data.OleDb.OleDbDataAdapter).RowUpdating += RowUpdatingEvent.Invoke;
                else
                    if (DataAdapter is System.Data.SqlClient.SqlDataAdapter)
                        (DataAdapter as System.Data.SqlClient.SqlDataAdapter).RowUpdating += RowUpdatingEvent.Invoke;
                    else
                        AddAdapterEvent(DataAdapter, "RowUpdating", RowUpdatingEvent);
        }

        /// <summary>
        /// Adapters of other providers, such as MySql's, declare the event with their own handler
        /// type; the handler is bound to it by reflection. Adapters without the event get none.
        /// </summary>
        private static void AddAdapterEvent(DbDataAdapter DataAdapter, string EventName, Delegate Handler)
        {
            // GetEvent finds only public events, matched by exact name.
            System.Reflection.EventInfo Event = DataAdapter.GetType().GetEvent(EventName);
            if (Event != null)
                Event.AddEventHandler(DataAdapter, Delegate.CreateDelegate(Event.EventHandlerType, Handler, Handler.GetType().GetMethod("Invoke")));
        }
    }

    /// <summary>
    /// Selects a factory through ToProviderType. Values are mapped by case, not by position, so
    /// reordering them does not change which name is used.
    /// </summary>
    public enum CDbProviderFactoryType
    {
        SqlClient,
        SqlClientCE,
        OracleClient,
        OleDb,
        Odbc,
    }

    /// <summary>
    /// Both delegates take the common base event args, so one handler can serve any provider's
    /// adapter through SetRowUpdatedEvent and SetRowUpdatingEvent.
    /// </summary>
    public delegate void RowUpdatedEventHandler(object sender, System.Data.Common.RowUpdatedEventArgs e);
    public delegate void RowUpdatingEventHandler(object sender, System.Data.Common.RowUpdatingEventArgs e);

    public enum CMSAccessProvider { JetOLEDB40, ACEOLEDB12 }
    #endregion
}
