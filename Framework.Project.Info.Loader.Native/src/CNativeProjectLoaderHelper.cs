/*
 * Builds simple SELECT statements and runs them on a caller-supplied connection, either filling a
 * new DataTable through a data adapter or reading a single scalar value. Each run locks the
 * connection object, opens it through CDataHelper, executes, and closes it again only when the
 * caller asks. This lets one connection and one adapter be shared across calls and left open
 * between them when wanted. The string overloads splice the field, filter and sort text into the
 * statement exactly as given.
 */
using System.Data;
using System.Data.Common;
using Framework.Data;

namespace Framework.Project.Info.Loader.Native
{
    #region CNativeProjectLoaderHelper
    /// <summary>
    /// CNativeProjectLoaderHelper のクラス定義です。
    /// </summary>
    public static class CNativeProjectLoaderHelper
    {

        /// <summary>
        /// SQL クエリを取得します。
        /// </summary>
        public static string GetQuery(string TableName, string[] Fields, string[] FilterFields, object[] FilterValues, string[] SortFields)
        {
            // Array form: null or empty Fields gives *, FilterFields and FilterValues pair up by
            // index into equality tests joined by AND, and SortFields become the ORDER BY list.
            // For example ("T", {"A","B"}, {"X","Y"}, {1, 2}, {"A"}) gives SELECT A, B FROM T
            // WHERE X = 1 AND Y = 2 ORDER BY A.
            System.Text.StringBuilder Query = new System.Text.StringBuilder("SELECT ");

            if (Fields == null || Fields.Length == 0)
                Query.Append("*");
            else
                for (int I = 0; I < Fields.Length; I++)
                {
                    if (I != 0)
                        Query.Append(", ");
                    Query.Append(Fields[I]);
                }

            Query.Append(" FROM ");
            Query.Append(TableName);

            // When either filter array is null or the two lengths differ, no WHERE clause is
            // written at all.
            if (FilterFields != null && FilterValues != null && FilterFields.Length == FilterValues.Length)
                for (int I = 0; I < FilterFields.Length; I++)
                {
                    if (I == 0)
                        Query.Append(" WHERE ");
                    if (I != 0)
                        Query.Append(" AND ");
                    Query.Append(FilterFields[I]);
                    Query.Append(" = ");
                    // Values are appended by their ToString text with no quoting, so a string
                    // value lands in the SQL as bare text.
                    Query.Append(FilterValues[I]);
                }

            if (SortFields != null && SortFields.Length > 0)
            {
                Query.Append(" ORDER BY ");
                for (int I = 0; I < SortFields.Length; I++)
                {
                    if (I != 0)
                        Query.Append(", ");
                    Query.Append(SortFields[I]);
                }
            }

            return Query.ToString();
        }

        /// <summary>
        /// SQL クエリを取得します。
        /// </summary>
        public static string GetQuery(string TableName, string Fields, string Filter, string Sort)
        {
            // String form: an empty Fields becomes *, and an empty Filter or Sort leaves out its
            // clause; the texts are inserted unchanged.
            if (string.IsNullOrEmpty(Fields))
                Fields = "*";

            string Query = "SELECT " + Fields + " FROM " + TableName;

            if (!string.IsNullOrEmpty(Filter))
                Query += " WHERE " + Filter;

            if (!string.IsNullOrEmpty(Sort))
                Query += " ORDER BY " + Sort;

            return Query;
        }

        public static DataTable Load(DbConnection Connection, DbDataAdapter DataAdapter, string Query, bool CloseConnection)
        {
            // Locking the connection serialises every Load and ExecuteScalar that shares it. This
            // matters because the adapter's CommandText is set inside this block just before Fill.
            lock (Connection)
            {
                CDataHelper.OpenConnection(Connection);
                try
                {
                    // A fresh table on each call, so results of earlier loads are never merged
                    // into it.
                    DataTable Result = new DataTable("Table");
                    DataAdapter.SelectCommand.CommandText = Query;
                    DataAdapter.Fill(Result);
                    return Result;
                }
                finally
                {
                    // Runs whether Fill succeeds or throws; when CloseConnection is false, the
                    // connection stays open for the next call.
                    if (CloseConnection)
                        CDataHelper.CloseConnection(Connection);
                }
            }
        }

        /// <summary>
        /// DataTable を取得します。
        /// </summary>
        public static DataTable Load(DbConnection Connection, DbDataAdapter DataAdapter, string TableName, string Fields, string Filter, string Sort, bool CloseConnection)
        {
            return Load(Connection, DataAdapter, GetQuery(TableName, Fields, Filter, Sort), CloseConnection);
        }

        /// <summary>
        /// DataTable を取得します。
        /// </summary>
        public static DataTable Load(DbConnection Connection, DbDataAdapter DataAdapter, string TableName, string Fields, string Filter, string Sort)
        {
            // Overloads without the flag always close the connection after the load.
            return Load(Connection, DataAdapter, TableName, Fields, Filter, Sort, true);
        }

        /// <summary>
        /// DataTable を取得します。
        /// </summary>
        public static DataTable Load(DbConnection Connection, DbDataAdapter DataAdapter, string TableName, string Fields, string Filter)
        {
            return Load(Connection, DataAdapter, TableName, Fields, Filter, "");
        }

        /// <summary>
        /// DataTable を取得します。
        /// </summary>
        public static DataTable Load(DbConnection Connection, DbDataAdapter DataAdapter, string TableName, string Fields)
        {
            return Load(Connection, DataAdapter, TableName, Fields, "");
        }

        /// <summary>
        /// Same lock, open and optional close pattern as Load, returning whatever
        /// CDataHelper.ExecuteScalar returns for the query.
        /// </summary>
        public static object ExecuteScalar(DbConnection Connection, string Query, bool CloseConnection)
        {
            lock (Connection)
            {
                CDataHelper.OpenConnection(Connection);
                try
                {
                    return CDataHelper.ExecuteScalar(Query, Connection);
                }
                finally
                {
                    if (CloseConnection)
                        CDataHelper.CloseConnection(Connection);
                }
            }
        }

        public static object ExecuteScalar(DbConnection Connection, string TableName, string Field, string Filter, bool CloseConnection)
        {
            // The sort is empty, so the statement is SELECT Field FROM TableName WHERE Filter, or
            // has no WHERE when Filter is empty.
            return ExecuteScalar(Connection, GetQuery(TableName, Field, Filter, ""), CloseConnection);
        }

    }
    #endregion

}
